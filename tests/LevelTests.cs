/*
 * Plays through the level props on a built level with the enemy switched off. Place builds each
 * prop as a radius-1 trigger on the x axis. Visit moves the player there and runs one frame, and
 * PressA or AButton acts on the prop the player stands in. Props are linked only by fields, so
 * each test wires its chain, such as Kanistra to generator, generator to switch and switch to
 * door, before the first frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// The enemy is disabled before the first frame so it never takes part in a prop test.
	/// </summary>
	static Level Quiet()
	{
		Level l = Level.Build();
		l.enemy.SetActive(false);
		World.Frame();
		return l;
	}

	static T Place<T>(string name, float x) where T : Component => Level.Trigger(Level.Make(null, name), new Vector3(x, 0, 0), 1).AddComponent<T>();

	static void Visit(Level l, float x)
	{
		l.player.transform.position = new Vector3(x, 0, 0);
		World.Frame();
	}

	/// <summary>
	/// Each Handle is a child named Ruchka with a DoorAnimation and a renderer whose shader the
	/// tests check once it is used.
	/// </summary>
	static Transform Handle(Component owner)
	{
		GameObject h = Level.Make(owner.gameObject, "Ruchka");
		h.AddComponent<DoorAnimation>();
		h.AddComponent<MeshRenderer>();
		return h.transform;
	}

	[Fact]
	public void TheKeyUnlocksTheFinalDoorThatFinishesTheLevel()
	{
		Level l = Quiet();
		AudioSource keySound = l.key.GetComponent<AudioSource>();
		// At z 3.5 the key offers take. One PressA plays one sound, sets doorKey, shows the key
		// icon, hides take and destroys the key.
		l.player.transform.position = new Vector3(0, 0, 3.5f);
		World.Frame();
		Assert.True(l.menu.takeButton.activeSelf);
		l.PressA();
		Assert.Single(keySound.played);
		Assert.True(l.door.doorKey);
		Assert.True(l.menu.itemKey.activeSelf);
		Assert.False(l.menu.takeButton.activeSelf);
		Assert.False(l.key);

		// At (3, 0, 6) the final door offers use, and with the key a frame later Comix_02 is
		// loaded.
		l.player.transform.position = new Vector3(3, 0, 6);
		World.Frame();
		Assert.True(l.menu.useButton.activeSelf);
		l.menu.AButton();
		World.Frame();
		Assert.Equal("Comix_02", Application.loadedLevelName);
	}

	[Fact]
	public void ALockedDoorShowsWhatItNeedsAndAnOpenedOneTurnsItsParts()
	{
		Level l = Quiet();
		// keyImage false makes the door ask for power, so the energy icon shows inside the trigger
		// and hides at x 10.
		l.door.finalDoor = false;
		l.door.keyImage = false;
		l.door.transform.position = Vector3.zero;
		Visit(l, 0);
		Assert.True(l.menu.energyImage.activeSelf);
		Visit(l, 10);
		Assert.False(l.menu.energyImage.activeSelf);
		l.door.keyImage = true;
		Visit(l, 0);
		Assert.True(l.menu.keyImage.activeSelf);
		// Pressing A without the key leaves the door part unanimated.
		l.PressA();
		Assert.False(l.door.GetComponentInChildren<DoorAnimation>().doorAnim);
		Visit(l, 10);

		// With the key and its icon, A opens the door. The second collider in its hierarchy turns
		// off, and the key icon goes. After 1.1 s the collider is back, DoorAnimation is removed
		// and the part faces about 99 to 103 degrees around y.
		l.door.doorKey = true;
		l.door.itemImage = true;
		l.menu.ShowItemKey();
		Visit(l, 0);
		l.menu.AButton();
		World.Frame();
		Collider part = l.door.GetComponentsInChildren<Collider>()[1];
		Assert.False(part.enabled);
		Assert.False(l.menu.itemKey.activeSelf);
		World.Run(1.1f);
		Assert.True(part.enabled);
		Assert.Null(part.GetComponent<DoorAnimation>());
		Assert.InRange(System.MathF.Atan2(part.transform.forward.x, part.transform.forward.z) * Mathf.Rad2Deg, 99, 103);
	}

	[Fact]
	public void FuelPowersTheGeneratorThatPowersTheSwitchThatUnlocksTheDoor()
	{
		Level l = Quiet();
		GeneratorScript generator = Place<GeneratorScript>("Generator", 10);
		generator.kanistra = false;
		generator.gameObject.AddComponent<MeshRenderer>();
		Level.Make(generator.gameObject, "Body").AddComponent<MeshRenderer>();
		Place<KanistraScript>("Kanistra", 20).generator = generator.gameObject;
		SwitchScript power = Place<SwitchScript>("Switch", 30);
		(power.generator, power.door, power.ruchka) = (false, l.door.gameObject, Handle(power));
		// The generator starts without Kanistra and the switch without power. The switch's ruchka
		// is a Handle under it, and its door is l.door.
		generator.switchObject = power.gameObject;
		World.Frame();

		// Order matters here. The generator first asks for Kanistra, the Kanistra at 20 is picked
		// up, and the unpowered switch at 30 shows the energy icon. Only then does A at the
		// generator power the switch, use up the item and give every generator renderer the
		// Mobile/Diffuse shader.
		Visit(l, 10);
		Assert.True(l.menu.kanistraImage.activeSelf);
		Visit(l, 20);
		l.PressA();
		Assert.True(l.menu.itemKanistra.activeSelf);
		Visit(l, 30);
		Assert.True(l.menu.energyImage.activeSelf);
		Visit(l, 10);
		l.PressA();
		Assert.True(power.generator);
		Assert.False(l.menu.itemKanistra.activeSelf);
		Assert.All(generator.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials), m => Assert.Equal("Mobile/Diffuse", m.shader.name));

		// The powered switch offers use. A turns its handle, swaps its shader, unlocks the door
		// and destroys the SwitchScript.
		Visit(l, 30);
		Assert.True(l.menu.useButton.activeSelf);
		l.PressA();
		Assert.True(power.ruchka.GetComponent<DoorAnimation>().doorAnim);
		Assert.Equal("Mobile/Diffuse", power.ruchka.GetComponent<Renderer>().materials[0].shader.name);
		Assert.True(l.door.doorKey);
		Assert.False(power);
	}

	[Fact]
	public void AGeneratorWithNoSwitchUnlocksItsDoor()
	{
		Level l = Quiet();
		GeneratorScript generator = Place<GeneratorScript>("Generator", 10);
		(generator.noSwitch, generator.switchObject) = (true, l.door.gameObject);
		// With noSwitch set, switchObject is the door itself, and one press of A unlocks it.
		Visit(l, 10);
		l.PressA();
		Assert.True(l.door.doorKey);
	}

	[Fact]
	public void TheValveNeedsItsHandleAndThenShutsOffTheSteam()
	{
		Level l = Quiet();
		KranScript valve = Place<KranScript>("Kran", 10);
		// The handle starts hidden, and the steam at 40 is away from every point the player
		// visits.
		valve.ruchka = Handle(valve);
		valve.ruchka.gameObject.SetActive(false);
		valve.go = Place<CubeGameOver>("Steam", 40).gameObject;
		Place<KranItemScript>("KranItem", 20).kran = valve.gameObject;
		World.Frame();

		// Without the handle the valve shows kranImage. Taking the KranItem at 20 gives itemKran,
		// and A back at the valve shows and turns the handle, clears the icon and destroys the
		// steam.
		Visit(l, 10);
		Assert.True(l.menu.kranImage.activeSelf);
		Visit(l, 20);
		l.PressA();
		Assert.True(l.menu.itemKran.activeSelf);
		Visit(l, 10);
		l.PressA();
		Assert.True(valve.ruchka.gameObject.activeSelf);
		Assert.True(valve.ruchka.GetComponent<DoorAnimation>().doorAnim);
		Assert.Equal("Mobile/Diffuse", valve.ruchka.GetComponent<Renderer>().materials[0].shader.name);
		Assert.False(l.menu.itemKran.activeSelf);
		Assert.False(valve.go);
	}

	[Fact]
	public void SteamHurtsThePlayerBy150AndHidesContinue()
	{
		Level l = Quiet();
		l.menu.continueButton.SetActive(true);
		Place<CubeGameOver>("Steam", 10);
		Visit(l, 10);
		// Steam takes 150 from a full 100, leaving -50, and hides the continue button.
		Assert.Equal(-50, l.health.currentHealth);
		Assert.False(l.menu.continueButton.activeSelf);
	}

	[Fact]
	public void TheLiftCarriesThePlayerThenOpensItsDoorsBehindAFade()
	{
		Level l = Quiet();
		// Entering the lift at x 10 moves the player at once to v3's z of 50. After 1 s the fade
		// is drawn with alpha about 1.5 and the doors are shut. By 1.6 s both doors animate and
		// the LiftScript is destroyed.
		LiftScript lift = Place<LiftScript>("Lift", 10);
		lift.d1 = Level.Make(null, "D1").AddComponent<DoorAnimation>().gameObject;
		lift.d2 = Level.Make(null, "D2").AddComponent<DoorAnimation>().gameObject;
		lift.v3 = Level.Make(null, "Top").transform;
		lift.v3.position = new Vector3(10, 0, 50);
		lift.fadeTexture = new Texture();
		Visit(l, 10);
		Assert.Equal(50, l.player.transform.position.z);
		World.Run(1);
		Assert.Equal(1.5f, GUI.draws.Single(d => d.texture == lift.fadeTexture).color.a, 1);
		Assert.False(lift.d1.GetComponent<DoorAnimation>().doorAnim);

		World.Run(0.6f);
		Assert.True(lift.d1.GetComponent<DoorAnimation>().doorAnim);
		Assert.True(lift.d2.GetComponent<DoorAnimation>().doorAnim);
		Assert.False(lift);
	}

	[Fact]
	public void TheFadeInClearsAndTheFanTurns()
	{
		Quiet();
		FadeIn fade = Level.Make(null, "Fade").AddComponent<FadeIn>();
		(fade.startFade, fade.fadeTexture) = (true, new Texture());
		GameObject fan = Level.Make(null, "Fan");
		fan.AddComponent<Collider>();
		fan.AddComponent<fanRotate>().rotationSpeed = new Vector3(0, 90, 0);
		GameObject still = Level.Make(null, "StillFan");
		still.isStatic = true;
		still.AddComponent<fanRotate>();

		// After 1 s the fade alpha is about 1.5, and the moving fan has turned 90 degrees and lost
		// its collider. The static fan has lost fanRotate. By 4.1 s the fade is disabled and no
		// longer drawn.
		World.Run(1);
		Assert.Equal(1.5f, GUI.draws.Single(d => d.texture == fade.fadeTexture).color.a, 1);
		Assert.Equal(90, System.MathF.Atan2(fan.transform.forward.x, fan.transform.forward.z) * Mathf.Rad2Deg, 0);
		Assert.Null(fan.GetComponent<Collider>());
		Assert.Null(still.GetComponent<fanRotate>());
		World.Run(3.1f);
		Assert.False(fade.enabled);
		Assert.DoesNotContain(GUI.draws, d => d.texture == fade.fadeTexture);
	}
}
