/*
 * Checks firing, reloading, melee reach, cycling, sway and ammo boxes on a built level.
 * AllWeaponList holds every weapon by slot: 0 knife, 1 axe, 2 pistol and 3 the automatic.
 * weaponList holds what the player carries, and Armed adds one slot to it and equips that weapon
 * through NewWeapon. The ammo text reads clip / reserve.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
	static Level Armed(int weapon)
	{
		Level l = Level.Build();
		World.Frame();
		l.weapons.weaponList.Add(l.weapons.AllWeaponList[weapon]);
		l.weapons.NewWeapon();
		World.Frame();
		return l;
	}

	static WeaponController Gun(Level l, int slot) => l.weapons.AllWeaponList[slot].GetComponent<WeaponController>();
	static string Ammo(Level l) => l.menu.ammoText.GetComponent<Text>().text;

	[Fact]
	public void APressFiresOneRoundThatHurtsTheEnemyAndShowsTheFlash()
	{
		Level l = Level.Build();
		l.key.SetActive(false);
		World.Frame();
		// Weapon 1 of the starting kit is the pistol in slot 2.
		l.weapons.SetWeapon(1);
		World.Frame();
		WeaponController pistol = Gun(l, 2);
		Renderer flash = pistol.muzzleFlash.GetComponent<Renderer>();
		Assert.True(l.menu.pistoletImage.activeSelf);

		// One tap fires one round: the flash shows and blood appears where it hits the enemy.
		// After 1 s the flash is off, the text reads 11 / 24 and the enemy is at 40.
		Level.Tap("AttackButton");
		Assert.True(flash.enabled);
		Assert.NotNull(GameObject.Find("BloodHit(Clone)"));
		World.Run(1);

		Assert.False(flash.enabled);
		Assert.Equal("11 / 24", Ammo(l));
		Assert.Equal(40, l.ai.aiHealth);
		l.weapons.SetWeapon(0);
		Assert.False(l.menu.pistoletImage.activeSelf);

		// A shot followed by switching away and back leaves the flash off, and the next tap takes
		// the clip to 9.
		l.weapons.SetWeapon(1);
		Level.Tap("AttackButton");
		l.weapons.SetWeapon(0);
		l.weapons.SetWeapon(1);
		Assert.False(flash.enabled);
		Level.Tap("AttackButton");
		Assert.Equal("9 / 24", Ammo(l));
	}

	[Fact]
	public void AnAutomaticFiresWhileHeldAtItsRateAndAnEmptyClipReloads()
	{
		Level l = Armed(3);
		l.enemy.SetActive(false);
		GameObject wall = Level.Make(null, "Wall");
		wall.transform.position = new Vector3(0, 0, 10);
		wall.AddComponent<Collider>().radius = 2;
		WeaponController gun = Gun(l, 3);

		// Held for 1 s, the automatic spends 6 to 8 of its 30 rounds into the wall and spawns a
		// metal hit.
		ETCInput.SetButton("AttackButton", true);
		World.Run(1);
		Assert.InRange(gun._bullets, 22, 24);
		Assert.NotNull(GameObject.Find("MetalHit(Clone)"));

		// An empty clip reloads with no tap. Drawing 30 from the reserve leaves 35, and the held
		// trigger then spends 1 to 3 more.
		gun._bullets = 0;
		World.Run(3.5f);
		Assert.Equal(35, gun.bullets);
		Assert.InRange(gun._bullets, 27, 29);
	}

	/// <summary>
	/// A reload moves the smaller of 30 minus the clip and the reserve: 12 and 65 give 30 and 47,
	/// and 12 and 10 give 22 and 0. An empty reserve or a full clip changes nothing.
	/// </summary>
	[Theory]
	[InlineData(12, 65, 30, 47)]
	[InlineData(12, 10, 22, 0)]
	[InlineData(12, 0, 12, 0)]
	[InlineData(30, 5, 30, 5)]
	public void ReloadFillsTheClipFromTheReserve(int clip, int reserve, int clipAfter, int reserveAfter)
	{
		Level l = Armed(3);
		WeaponController gun = Gun(l, 3);
		(gun._bullets, gun.bullets) = (clip, reserve);
		Level.Tap("ReloadButton");
		World.Run(3);
		Assert.Equal((clipAfter, reserveAfter), (gun._bullets, gun.bullets));
	}

	[Fact]
	public void TheUnlimitedAmmoPrefKeepsTheReserveAt99()
	{
		World.Reset("Scene_01");
		// With the unlimited pref the reload is immediate, fills the clip to 12 and holds the
		// reserve at 99.
		PlayerPrefs.SetInt("bullets", 1);
		Level l = Level.Build(reset: false);
		World.Frame();
		l.weapons.SetWeapon(1);
		WeaponController pistol = Gun(l, 2);
		pistol._bullets = 2;
		Level.Tap("ReloadButton");
		Assert.Equal((12, 99), (pistol._bullets, pistol.bullets));
	}

	[Fact]
	public void TheKnifeSwingsAndHurtsAnEnemyInReachWithAlternatingSides()
	{
		Level l = Level.Build();
		// The enemy 1.5 ahead is in knife reach. The first swing takes one side and brings it to
		// 25 within 0.3 s, and the next swing takes the other side.
		l.enemy.transform.position = new Vector3(0, 0, 1.5f);
		World.Frame();
		Assert.True(l.menu.knifeImage.activeSelf);
		Animator anim = l.weapons.AllWeaponList[0].GetComponentInChildren<Animator>();

		Level.Tap("AttackButton");
		Assert.False(anim.GetBool("swingSide"));
		World.Run(0.3f);
		Assert.Equal(25, l.ai.aiHealth);
		Level.Tap("AttackButton");
		Assert.True(anim.GetBool("swingSide"));
	}

	[Fact]
	public void TheAxeReachesFartherThanTheKnife()
	{
		Level l = Level.Build();
		// At 2.3 with mask 0 the enemy stays put. The knife misses, but the axe, once added and
		// shown in place of the knife, hits.
		l.enemy.transform.position = new Vector3(0, 0, 2.3f);
		l.ai.layerMask = 0;
		World.Frame();
		Level.Tap("AttackButton");
		World.Run(0.3f);
		Assert.Equal(100, l.ai.aiHealth);

		l.weapons.weaponList.Add(l.weapons.AllWeaponList[1]);
		l.weapons.NewWeapon();
		Assert.True(l.menu.axeImage.activeSelf);
		Assert.False(l.menu.knifeImage.activeSelf);
		World.Frame();
		Level.Tap("AttackButton");
		World.Run(0.3f);
		Assert.Equal(25, l.ai.aiHealth);
	}

	[Fact]
	public void RightAndLeftCycleTheWeaponsWithWrapAroundAndTheSwapMotion()
	{
		// Right from the last weapon wraps to the first and narrows the field of view from 60 to
		// 55. It dips the holder below -0.2, and the holder settles at zero by 0.56 s. Left from 0
		// wraps to 2.
		Level l = Armed(1);
		Assert.Equal(2, l.weapons.currentWeapon);
		Camera.main.fieldOfView = 60;

		Level.Tap("RightButton");
		Assert.Equal(0, l.weapons.currentWeapon);
		Assert.Equal(55, Camera.main.fieldOfView);
		Assert.True(l.weapons.weaponList[0].activeSelf);
		Assert.False(l.weapons.weaponList[2].activeSelf);
		World.Run(0.06f);
		Assert.True(l.holder.transform.localPosition.y < -0.2f);
		World.Run(0.5f);
		Assert.Equal(Vector3.zero, l.holder.transform.localPosition);

		Level.Tap("LeftButton");
		Assert.Equal(2, l.weapons.currentWeapon);
		Level.Tap("LeftButton");
		Assert.Equal(1, l.weapons.currentWeapon);
	}

	[Fact]
	public void TheWeaponSwaysAgainstTheLookWithinItsLimit()
	{
		Level l = Level.Build();
		// A steady look right and down sways the holder the other way, to about 0.05 across and
		// 0.02 up.
		ETCInput.SetAxis("Mouse X", 10);
		ETCInput.SetAxis("Mouse Y", -2);
		World.Run(5);
		Assert.InRange(l.holder.transform.localPosition.x, -0.05f, -0.049f);
		Assert.InRange(l.holder.transform.localPosition.y, 0.0198f, 0.02f);
	}

	[Fact]
	public void AnAmmoBoxAddsOneClipOnceAndGoes()
	{
		Level l = Level.Build();
		World.Frame();
		l.weapons.SetWeapon(1);
		// The box is a trigger at z 3. Moving it onto the player, away and back enters it twice,
		// yet only one clip of 12 is added, taking 24 to 36 with one sound. The box is gone by 0.2
		// s.
		GameObject box = Level.Trigger(Level.Make(null, "AmmoBox", "ammo"), new Vector3(0, 0, 3), 1);
		box.AddComponent<AmmoPickup>().ammoType = AmmoPickup.AmmoType.pistolet;
		World.Frame();

		box.transform.position = Vector3.zero;
		World.Frame();
		box.transform.position = new Vector3(0, 0, 3);
		World.Frame();
		box.transform.position = Vector3.zero;
		World.Frame();

		Assert.Equal(36, Gun(l, 2).bullets);
		Assert.Equal("12 / 36", Ammo(l));
		Assert.Single(box.GetComponent<AudioSource>().played);
		World.Run(0.2f);
		Assert.False(box);
	}
}
