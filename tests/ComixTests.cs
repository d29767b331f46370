/*
 * Drives the comic scenes and the hand-off between levels and comics through the game's own
 * scripts. Comic builds a three-page comic under a canvas, and Flip presses a page button the way
 * a quick double tap would. The tests then read page and button visibility, played clip names, the
 * loaded scene and the level pref. Tests that need prefs call World.Reset first, then set the
 * prefs, then build with reset: false.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComixTests
{
	/// <summary>
	/// Comic sets these so the tests can see which page buttons the script shows. The start button
	/// is expected hidden until the last page.
	/// </summary>
	static GameObject right, left, start;

	/// <summary>A comic scene of three pages, as its scene holds it.</summary>
	static ComixScript Comic()
	{
		GameObject canvas = Level.Make(null, "Canvas");
		(right, left, start) = (Level.Make(canvas, "cx_BtnRight"), Level.Make(canvas, "cx_BtnLeft"), Level.Make(canvas, "cx_BtnStart"));
		ComixScript c = Level.Make(canvas, "Comix").AddComponent<ComixScript>();
		// The loading panel starts hidden so that BtnStart switching it on can be seen.
		c.loadingPanel = Level.Make(canvas, "Loading");
		c.loadingPanel.SetActive(false);
		c.comixPages = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			GameObject page = Level.Make(canvas, "Page" + i);
			page.AddComponent<Image>();
			// Only the first page starts visible, and every later check expects exactly one
			// visible page.
			page.SetActive(i == 0);
			c.comixPages.Add(page);
		}
		return c;
	}

	/// <summary>
	/// Presses twice, then waits 0.3 s. The test expects one Flip to turn exactly one page and play
	/// one click, so the second press during a page change has no effect.
	/// </summary>
	static void Flip(System.Action button)
	{
		button();
		button();
		World.Run(0.3f);
	}

	[Fact]
	public void TheComicFlipsPagesAndStartsTheSavedLevel()
	{
		World.Reset("Comix_03");
		PlayerPrefs.SetInt("level", 3);
		ComixScript c = Comic();
		Assert.False(left.activeSelf);
		Assert.False(start.activeSelf);

		Flip(c.BtnRight);
		Assert.Equal(new[] { false, true, false }, c.comixPages.Select(p => p.activeSelf));
		Assert.True(left.activeSelf);
		Assert.Equal(new[] { "buttonsound" }, c.GetComponent<AudioSource>().played.Select(s => s.name));
		// The second Flip reaches page 2. The third finds no page past it, so page 2 stays, fully
		// faded in, with right hidden and start shown.
		Flip(c.BtnRight);
		Flip(c.BtnRight);
		Assert.True(c.comixPages[2].activeSelf);
		Assert.Equal(1, c.comixPages[2].GetComponent<Graphic>().fadeAlpha);
		Assert.Equal((false, true), (right.activeSelf, start.activeSelf));

		// Stepping back from the last page shows right again and hides start.
		Flip(c.BtnLeft);
		Assert.Equal((true, false), (right.activeSelf, start.activeSelf));
		Flip(c.BtnLeft);
		Flip(c.BtnLeft);
		Assert.True(c.comixPages[0].activeSelf);
		Assert.False(left.activeSelf);

		// Starting shows the loading panel at once. The scene change waits a frame, and level pref
		// 3 selects Scene_03.
		c.BtnStart();
		Assert.True(c.loadingPanel.activeSelf);
		World.Frame();
		Assert.Equal("Scene_03", Application.loadedLevelName);
	}

	/// <summary>
	/// Both cases use level pref 10, yet comic 10 leads to Scene_010 and comic 11 to the ending, so
	/// the comic scene decides the ending case.
	/// </summary>
	[Theory]
	[InlineData("Comix_10", "Scene_010")]
	[InlineData("Comix_11", "Scene_TheEnd")]
	public void TheLastComicLeadsToTheEnding(string comic, string next)
	{
		World.Reset(comic);
		PlayerPrefs.SetInt("level", 10);
		Comic().BtnStart();
		World.Frame();
		Assert.Equal(next, Application.loadedLevelName);
	}

	/// <summary>
	/// Each level scene leads to the comic after it and stores that comic's number as the level
	/// pref. After Scene_010 the pref goes back to 0 on the way to Comix_11.
	/// </summary>
	[Theory]
	[InlineData("Scene_01", "Comix_02", 2)]
	[InlineData("Scene_09", "Comix_10", 10)]
	[InlineData("Scene_010", "Comix_11", 0)]
	public void TheNextLevelButtonLoadsTheNextComic(string scene, string comic, int level)
	{
		Level.Build(scene).menu.BtnNextLevel();
		World.Frame();
		Assert.Equal(comic, Application.loadedLevelName);
		Assert.Equal(level, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void FinishingALevelCarriesTheKitIntoTheNext()
	{
		Level l = Level.Build();
		World.Frame();
		// Adds AllWeaponList slot 1 to the kit and selects weapon 1, then gives the pistol 7
		// rounds in the clip and 20 in reserve.
		l.weapons.weaponList.Add(l.weapons.AllWeaponList[1]);
		l.weapons.NewWeapon();
		l.weapons.SetWeapon(1);
		WeaponController pistol = l.weapons.AllWeaponList[2].GetComponent<WeaponController>();
		(pistol._bullets, pistol.bullets) = (7, 20);
		l.portal.LevelDone();
		World.Frame();
		Assert.Equal(("Comix_02", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("level")));
		Comic().BtnStart();
		World.Frame();
		Assert.Equal("Scene_02", Application.loadedLevelName);

		// The rebuild without reset stands for the next scene. The added weapon is back, weapon 1
		// is current, and the pistol's 27 rounds become a full clip of 12 plus 15 in reserve: 20
		// minus the 5 that topped up 7.
		l = Level.Build(reset: false);
		World.Frame();
		pistol = l.weapons.AllWeaponList[2].GetComponent<WeaponController>();
		Assert.Contains(l.weapons.AllWeaponList[1], l.weapons.weaponList);
		Assert.True(pistol.gameObject.activeSelf);
		Assert.Equal(1, l.weapons.currentWeapon);
		Assert.Equal((12, 15), (pistol._bullets, pistol.bullets));
	}

	[Fact]
	public void UnlimitedAmmoRemovesTheAmmoBoxes()
	{
		// With the unlimited-ammo pref set, an object tagged ammo is destroyed within the first
		// frame.
		World.Reset("Scene_01");
		PlayerPrefs.SetInt("bullets", 1);
		GameObject box = Level.Make(null, "AmmoBox", "ammo");
		Level.Build(reset: false);
		World.Frame();
		Assert.False(box);
	}

	[Theory]
	[InlineData(0, "Loading...", "1. Laboratory")]
	[InlineData(1, "Загрузка...", "1. Лаболатория")]
	[InlineData(2, "Laden...", "1. Laboratorium")]
	public void LabelsAndBubblesFollowTheLanguagePref(int cgl, string loading, string bubble)
	{
		World.Reset("Scene_01");
		(Localization.cgl, LocalizationComixDB.isInit) = (-1, false);
		// The static language index and comic database flag are cleared just above, so the cgl
		// pref set here is the one used.
		PlayerPrefs.SetInt("cgl", cgl);
		Level l = Level.Build(reset: false);
		l.menu.ShowLoadingImage();
		// After a frame, the loading label shows the text for the chosen cgl and loses its
		// Localization component. An unknown key comes back from LocalizationDb.Eng unchanged.
		GameObject label = GameObject.Find("LoadingText");
		World.Frame();
		Assert.Equal(loading, label.GetComponent<Text>().text);
		Assert.Null(label.GetComponent<Localization>());
		Assert.Equal("Unknown", LocalizationDb.Eng("Unknown"));

		GameObject frame = Level.Make(null, "c");
		frame.AddComponent<Image>();
		frame.AddComponent<RectTransform>();
		GameObject text = Level.Make(null, "Bubble");
		// The bubble stays inactive while its components are added, so enabling it runs
		// LocalizationComix with aColor already set. With aColor 1, the object named c is renamed
		// Bubblec, tinted yellow and moved to (5, 6, 0), all with no frame in between.
		text.SetActive(false);
		text.AddComponent<Text>();
		text.AddComponent<RectTransform>().position = new Vector3(5, 6, 0);
		text.AddComponent<LocalizationComix>().aColor = 1;
		text.SetActive(true);
		Assert.Equal(bubble, text.GetComponent<Text>().text);
		Assert.Equal("Bubblec", frame.name);
		Assert.Equal(Color.yellow, frame.GetComponent<Image>().color);
		Assert.Equal(new Vector3(5, 6, 0), frame.GetComponent<RectTransform>().position);
	}
}
