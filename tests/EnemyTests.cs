/*
 * Exercises the enemy AI and the barrels against a built level by reading the RAIN working memory,
 * the Animator integer a, played clip names and health values. WithEnemyAt hides the key and puts
 * the enemy straight ahead on the z axis. Tests that want the enemy not to notice the player pass
 * layer mask 0, while the default -1 lets it.
 */
using System.Linq;
using RAIN.Core;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static Level WithEnemyAt(float z, int mask = -1)
	{
		Level l = Level.Build();
		l.key.SetActive(false);
		l.enemy.transform.position = new Vector3(0, 0, z);
		l.ai.layerMask = mask;
		return l;
	}

	/// <summary>
	/// States the tests read: 1 when woken, 2 chasing, 3 attacking, 4 staggered and 5 dead.
	/// </summary>
	static int State(Level l) => l.enemy.GetComponent<Animator>().GetInteger("a");
	static string[] Sounds(Level l) => l.enemy.GetComponent<AudioSource>().played.Select(c => c.name).ToArray();

	[Fact]
	public void ASeenEnemyChasesAttacksAndHurtsThePlayer()
	{
		// Within 1.1 s the enemy 10 ahead targets the player and covers 2.5 to 3 units at speed
		// 2.5. By 3.9 s it attacks, and one hit takes the player from 100 to 75.
		Level l = WithEnemyAt(10);
		World.Run(1.1f);
		WorkingMemory m = l.enemy.GetComponentInChildren<AIRig>().AI.WorkingMemory;
		Assert.True(l.enemy.GetComponentInChildren<AIRig>().enabled);
		Assert.Equal(l.player, m.GetItem<GameObject>("mTarget"));
		Assert.Equal((2.5f, true), (m.GetItem<float>("mSpeed"), m.GetItem<bool>("mMove")));
		Assert.True(l.enemy.GetComponent<Rigidbody>().freezeRotation);
		Assert.Equal(2, State(l));
		Assert.InRange(l.enemy.transform.position.z, 7, 7.5f);

		World.Run(2.8f);
		Assert.Equal(3, State(l));
		Assert.Contains("attack", Sounds(l));
		Assert.Equal(75, l.health.currentHealth);
	}

	/// <summary>
	/// The mode pref picks the enemy's health and damage, read after its first frame.
	/// </summary>
	[Theory]
	[InlineData(0, 75, 25)]
	[InlineData(1, 100, 25)]
	[InlineData(2, 125, 30)]
	public void TheModeSetsTheEnemysHealthAndDamage(int mode, int health, int damage)
	{
		World.Reset("Scene_01");
		PlayerPrefs.SetInt("mode", mode);
		Level l = Level.Build(reset: false);
		l.enemy.transform.position = new Vector3(0, 0, 10);
		World.Frame();
		Assert.Equal((health, damage), (l.ai.aiHealth, l.ai.aiDamage));
	}

	[Fact]
	public void AnEnemyOutOfSightSleepsUntilAHitWakesAndStaggersIt()
	{
		// At 60 units with mask 0 the Animator is off. Moving the enemy to 10 turns it back on in
		// state 1, but with no Rigidbody and a disabled AIRig the enemy stays at 10.
		Level l = WithEnemyAt(60, 0);
		World.Run(1.5f);
		Assert.False(l.enemy.GetComponent<Animator>().enabled);
		l.enemy.transform.position = new Vector3(0, 0, 10);
		World.Run(1);
		Assert.True(l.enemy.GetComponent<Animator>().enabled);
		Assert.Equal(1, State(l));
		Assert.Null(l.enemy.GetComponent<Rigidbody>());
		Assert.False(l.enemy.GetComponentInChildren<AIRig>().enabled);
		Assert.Equal(10, l.enemy.transform.position.z);

		// A hit of 30 leaves 45 of 75, switches to state 4 and halves the speed to 1.25. After 0.6
		// s the speed is back to 2.5 in state 2.
		l.ai.GetDamage(30);
		WorkingMemory m = l.enemy.GetComponentInChildren<AIRig>().AI.WorkingMemory;
		Assert.Equal(45, l.ai.aiHealth);
		Assert.Equal(4, State(l));
		Assert.Equal(1.25f, m.GetItem<float>("mSpeed"));
		Assert.Contains("hurt", Sounds(l));
		World.Run(0.6f);
		Assert.Equal(2.5f, m.GetItem<float>("mSpeed"));
		Assert.Equal(2, State(l));
	}

	[Fact]
	public void AnEnemyDiesAtZeroAndGoesAfterTenSeconds()
	{
		Level l = WithEnemyAt(10);
		World.Frame();
		AIController ai = l.ai;
		// 200 damage overshoots the health. A frame later the enemy is in state 5 with physics,
		// rig, collider and sound stopped and the AIController destroyed. The body goes only after
		// ten seconds.
		ai.GetDamage(200);
		World.Frame();
		Assert.Equal(5, State(l));
		Assert.Contains("die", Sounds(l));
		Assert.Null(l.enemy.GetComponent<Rigidbody>());
		Assert.Null(l.enemy.GetComponentInChildren<AIRig>());
		Assert.False(l.enemy.GetComponent<CapsuleCollider>().enabled);
		Assert.False(l.enemy.GetComponent<AudioSource>().isPlaying);
		Assert.False(ai);
		World.Run(10);
		Assert.False(l.enemy);
	}

	/// <summary>
	/// The radius-1 collider gives shots something to hit, and the explosion switches the renderer
	/// and collider off. The boo effect is a child, while the fire object stands apart.
	/// </summary>
	static BochkaScript Barrel(Vector3 at)
	{
		GameObject b = Level.Make(null, "Bochka", "Bochka");
		b.transform.position = at;
		b.AddComponent<Collider>().radius = 1;
		b.AddComponent<MeshRenderer>();
		b.AddComponent<AudioSource>();
		BochkaScript s = b.AddComponent<BochkaScript>();
		s.booEffect = Level.Make(b, "Boo");
		s.booEffect.SetActive(false);
		s.small_fire_smoke = Level.Make(null, "SmallFire");
		s.small_fire_smoke.SetActive(false);
		return s;
	}

	[Fact]
	public void AShotBarrelBurnsThenBlowsHurtingAllAroundAndSettingOffOthers()
	{
		// With mask 0 the enemy stays at 10, so the pistol's shot hits the barrel at 4 first and
		// lights it. After 2.4 to 2.6 s of burning it blows, leaving the player near 36 and the
		// enemy at 10. The barrel 8 units farther only goes off within the next 3 s.
		Level l = WithEnemyAt(10, 0);
		BochkaScript barrel = Barrel(new Vector3(0, 0, 4)), other = Barrel(new Vector3(0, 0, 12));
		World.Frame();
		l.weapons.SetWeapon(1);
		Level.Tap("AttackButton");
		Assert.True(barrel.small_fire_smoke.activeSelf);
		World.Run(2.4f);
		Assert.Equal(100, l.health.currentHealth);

		World.Run(0.2f);
		Assert.True(barrel.booEffect.activeSelf);
		Assert.False(barrel.GetComponent<MeshRenderer>().enabled);
		Assert.False(barrel.GetComponent<Collider>().enabled);
		Assert.Single(barrel.GetComponent<AudioSource>().played);
		Assert.Equal(36, l.health.currentHealth, 3);
		Assert.Equal(10, l.ai.aiHealth);
		Assert.False(other.booEffect.activeSelf);
		World.Run(3);
		Assert.True(other.booEffect.activeSelf);
		Assert.False(barrel);
	}

	[Fact]
	public void ASecondHitBlowsABarrelAtOnceAndOnlyOnce()
	{
		// Two direct hits blow the barrel at once. Its single sound after 2.9 s shows that the
		// burn started by the first hit does not set it off again.
		Level.Build();
		World.Frame();
		BochkaScript barrel = Barrel(new Vector3(0, 0, 30));
		barrel.GetDamage();
		barrel.GetDamage();
		Assert.True(barrel.booEffect.activeSelf);
		World.Run(2.9f);
		Assert.Single(barrel.GetComponent<AudioSource>().played);
	}
}
