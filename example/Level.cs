/*
 * Assembles a playable level in code: a game menu with hidden HUD elements, an ad object, a player
 * with camera, weapon holder and five weapons, a level portal, one enemy, and a final door plus a
 * key whose KeyScript points at it. AddComponent on an active object runs Awake and OnEnable at
 * once, so Build adds objects and sets fields in an order that lets those lookups find their
 * targets. Tap and PressA then drive input through World, one frame or one span at a time.
 */
using System.Collections.Generic;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds one level as its scene would hold it, with the fields its inspector
/// sets, in an order where what each Awake and OnEnable looks up already exists. The example and
/// the tests use it.
/// </summary>
public class Level
{
	public GameObject player, cam, holder, enemy, key;
	public FPSController fps;
	public PlayerHealth health;
	public WeaponChange weapons;
	public GameMenu menu;
	public MyAdmobScript admob;
	public LevelPortal portal;
	public AIController ai;
	public DoorScript door;

	public static Level Build(string scene = "Scene_01", bool reset = true)
	{
		if (reset)
			World.Reset(scene);
		Level l = new Level();
		// GameMenu's own Awake and OnEnable run inside this AddComponent, before any HUD field
		// below is filled; scripts added later find the fields already set.
		l.menu = Make(null, "GameMenu").AddComponent<GameMenu>();
		GameObject ui = l.menu.gameObject;
		GameMenu m = l.menu;
		m.itemKey = Hud(ui, "ItemKey");
		m.itemKanistra = Hud(ui, "ItemKanistra");
		m.itemKran = Hud(ui, "ItemKran");
		m.knifeImage = Hud(ui, "KnifeImage");
		m.axeImage = Hud(ui, "AxeImage");
		m.pistoletImage = Hud(ui, "PistoletImage");
		m.avtomatImage = Hud(ui, "AvtomatImage");
		m.karabinImage = Hud(ui, "KarabinImage");
		m.ammoText = Hud(ui, "AmmoText");
		m.ammoText.AddComponent<Text>();
		// A second name adds a child label with Text and Localization, named like a LocalizationDb
		// key: UseButton gets UseText.
		m.useButton = Hud(ui, "UseButton", "UseText");
		m.takeButton = Hud(ui, "TakeButton", "TakeText");
		m.energyImage = Hud(ui, "EnergyImage", "EnergyText");
		m.keyImage = Hud(ui, "KeyImage", "KeyText");
		m.kanistraImage = Hud(ui, "KanistraImage", "KanistraText");
		m.kranImage = Hud(ui, "KranImage", "KranText");
		m.reloadButton = Hud(ui, "ReloadButton", "ReloadText");
		m.loadingImage = Hud(ui, "LoadingImage", "LoadingText");
		m.pausePanel = Hud(ui, "PausePanel", "PauseTitle");
		m.settingsPanel = Hud(ui, "SettingsPanel", "SettingsTitle");
		m.cameraSlider = Make(m.settingsPanel, "CameraSlider");
		m.cameraSlider.AddComponent<Slider>();
		m.musicSlider = Make(m.settingsPanel, "MusicSlider");
		m.musicSlider.AddComponent<Slider>();
		m.shopPanel = Hud(ui, "ShopPanel", "ShopTitle");
		m.gameOverPanel = Hud(ui, "GameOverPanel", "GameOverTitle");
		m.continueButton = Make(m.gameOverPanel, "ContinueButton");
		Label(m.continueButton, "BtnContinue");
		foreach (GameObject panel in new[] { m.pausePanel, m.settingsPanel, m.shopPanel, m.gameOverPanel })
			panel.AddComponent<Image>();
		l.admob = Make(null, "Admob").AddComponent<MyAdmobScript>();

		// The AudioSource comes before FPSController, so it already exists when FPSController's
		// Awake runs; footstepSound is set only after that Awake.
		l.player = Make(null, "FPSPlayer", "Player");
		l.player.AddComponent<AudioSource>();
		l.fps = l.player.AddComponent<FPSController>();
		l.fps.footstepSound = Clip("footstep");
		l.player.AddComponent<InputManager>();
		l.cam = Make(l.player, "Main Camera", "MainCamera");
		// Make put the camera at the player's origin; this lifts it 0.871 above, and the
		// MainCamera tag together with the enabled Camera added next lets Camera.main find it.
		l.cam.transform.localPosition = new Vector3(0, 0.871f, 0);
		l.cam.AddComponent<Camera>();
		l.holder = Make(l.cam, "WeaponHolder");
		l.holder.AddComponent<WeaponSmouthChange>();
		l.holder.AddComponent<WeaponSmouth>();
		// Its lists are still null during its Awake and OnEnable; its Start runs on the first
		// World.Frame, after they are set.
		l.weapons = l.player.AddComponent<WeaponChange>();
		// Index order is Knife, Axe, Pistolet, Avtomat, Karabin; a Gun's numbers are magazine,
		// reserve, damage, fireSpeed and automatic, so Avtomat starts with 30 loaded and 65 in
		// reserve.
		l.weapons.AllWeaponList = new List<GameObject> {
			Melee(l.holder, "Knife"), Melee(l.holder, "Axe"),
			Gun(l.holder, "Pistolet", 12, 24, 35, 0.3f, false), Gun(l.holder, "Avtomat", 30, 65, 20, 0.16f, true),
			Gun(l.holder, "Karabin", 5, 15, 100, 1f, false) };
		l.weapons.weaponList = new List<GameObject> { l.weapons.AllWeaponList[0], l.weapons.AllWeaponList[2] };
		l.weapons.AllWeaponList[0].SetActive(true);

		// LevelPortal.Awake reads the mode that PlayerHealth.OnEnable then uses.
		l.portal = Make(null, "LevelPortal").AddComponent<LevelPortal>();
		l.health = l.player.AddComponent<PlayerHealth>();
		l.health.currentHealth = 100;
		l.health.damageTexture = new Texture { name = "damage" };
		l.health.damageSound = Clip("damage");
		l.health.dieSound = Clip("die");

		l.ai = Enemy(new Vector3(0, 0, 24));
		l.enemy = l.ai.gameObject;

		l.door = Make(null, "FinalDoor").AddComponent<DoorScript>();
		l.door.finalDoor = true;
		Trigger(l.door.gameObject, new Vector3(4, 0, 6), 1.5f);
		Make(l.door.gameObject, "Door").AddComponent<DoorAnimation>().gameObject.AddComponent<Collider>();
		l.key = Make(null, "Key");
		Trigger(l.key, new Vector3(0, 0, 4), 1);
		// KeyScript is added after Trigger, so its collider and AudioSource exist when it wakes,
		// but its door field is set only after its Awake and OnEnable have run.
		l.key.AddComponent<KeyScript>().door = l.door.gameObject;
		return l;
	}

	/// <summary>A tap on an on-screen button: held for one frame.</summary>
	public static void Tap(string button)
	{
		// Scripts polling the button during this one frame see it held; it is released before the
		// next frame.
		ETCInput.SetButton(button, true);
		World.Frame();
		ETCInput.SetButton(button, false);
	}

	/// <summary>The on-screen A button, as the UI calls it, and the 0.3 s it is held.</summary>
	public void PressA()
	{
		menu.AButton();
		// 0.3 s at the default 0.02 s frame is 15 frames.
		World.Run(0.3f);
	}

	/// <summary>An enemy as the level's prefab holds it: woken when it is set active.</summary>
	static AIController Enemy(Vector3 position)
	{
		GameObject e = Make(null, "Enemy", "Enemy");
		// Inactive while built, so none of its behaviours wakes before its fields are set.
		e.SetActive(false);
		e.transform.position = position;
		e.AddComponent<Animator>();
		e.AddComponent<CapsuleCollider>().radius = 1;
		e.AddComponent<AudioSource>();
		AISounds s = e.AddComponent<AISounds>();
		(s.moveSound, s.damageSound, s.dieSound, s.attackSound) = (Clip("move"), Clip("hurt"), Clip("die"), Clip("attack"));
		Make(e, "AI").AddComponent<AIRig>();
		AIController ai = e.AddComponent<AIController>();
		ai.layerMask = -1;
		// Activation wakes e's own behaviours in the order they were added, then those of its AI
		// child, so AIController's Awake runs before AIRig's.
		e.SetActive(true);
		return ai;
	}

	/// <summary>A trigger sphere with a sound, at a place.</summary>
	public static GameObject Trigger(GameObject o, Vector3 position, float radius)
	{
		o.transform.position = position;
		Collider c = o.AddComponent<Collider>();
		c.isTrigger = true;
		c.radius = radius;
		o.AddComponent<AudioSource>().clip = Clip(o.name);
		return o;
	}

	public static GameObject Make(GameObject parent, string name, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			o.transform.parent = parent.transform;
			// Setting parent keeps the world position, so without this a child made under the
			// enemy at (0, 0, 24) would get local (0, 0, -24) and stay at the world origin.
			o.transform.localPosition = Vector3.zero;
		}
		return o;
	}

	public static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A hidden HUD element, with its localized label when it has one.</summary>
	static GameObject Hud(GameObject parent, string name, string label = null)
	{
		GameObject o = Make(parent, name);
		// Hidden before the label is made, so the label's Localization does not wake until the
		// element is shown.
		o.SetActive(false);
		if (label != null)
			Label(o, label);
		return o;
	}

	static void Label(GameObject parent, string name)
	{
		GameObject t = Make(parent, name);
		t.AddComponent<Text>();
		t.AddComponent<Localization>();
	}

	static (GameObject, GameObject) Weapon(GameObject holder, string name)
	{
		GameObject w = Make(holder, name);
		w.SetActive(false);
		w.AddComponent<AudioSource>();
		GameObject model = Make(w, name + "Model");
		model.AddComponent<Animator>();
		return (w, model);
	}

	static GameObject Melee(GameObject holder, string name)
	{
		(GameObject w, GameObject model) = Weapon(holder, name);
		BitaController b = w.AddComponent<BitaController>();
		b.animObject = model;
		(b.soundFire, b.soundHit, b.particleHit) = (Clip("swing"), Clip("stab"), Prefab("BloodHit"));
		return w;
	}

	static GameObject Gun(GameObject holder, string name, int clip, int reserve, int damage, float fireSpeed, bool automat)
	{
		(GameObject w, GameObject model) = Weapon(holder, name);
		WeaponController g = w.AddComponent<WeaponController>();
		(g.bulletsClip, g._bullets, g.bullets, g.damage, g.fireSpeed, g.automat) = (clip, clip, reserve, damage, fireSpeed, automat);
		g.animObject = model;
		g.muzzleFlash = Make(w, "MuzzleFlash");
		g.muzzleFlash.AddComponent<MeshRenderer>().enabled = false;
		(g.soundFire, g.soundReload, g.metalHit, g.particleHit) = (Clip("shot"), Clip("reload"), Prefab("MetalHit"), Prefab("BloodHit"));
		return w;
	}

	static GameObject Prefab(string name)
	{
		// A hidden template; each call makes a new one, so every weapon gets its own BloodHit.
		GameObject p = Make(null, name);
		p.SetActive(false);
		return p;
	}
}
