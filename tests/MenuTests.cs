/*
 * Checks the menu panels and their fades, pause effects on time and sound, scene changes, the A
 * button and the no-ads purchase. Panels fade through each Graphic's fadeAlpha. Alpha reads a
 * panel's own value, while Shown needs every Graphic under the panel at 1, which catches a panel
 * reopened with children still faded out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static float Alpha(GameObject panel) => panel.GetComponent<Graphic>().fadeAlpha;
	static bool Shown(GameObject panel) => panel.GetComponentsInChildren<Graphic>().All(g => g.fadeAlpha == 1);

	[Fact]
	public void PauseStopsTimeAndSoundAndResumeBringsThemBack()
	{
		World.Reset("Scene_01");
		// The saved volume 0.7 is what resume must restore after pause sets the listener to 0.
		PlayerPrefs.SetFloat("AudioVolume", 0.7f);
		Level l = Level.Build(reset: false);
		World.Frame();
		// Pausing shows the banner and the panel at full alpha at once, and time has stopped by
		// 0.5 s.
		l.menu.ShowPausePanel();
		Assert.True(l.admob.bannerShown);
		Assert.True(l.menu.pausePanel.activeSelf);
		Assert.Equal((1f, 0f), (Alpha(l.menu.pausePanel), AudioListener.volume));
		World.Run(0.5f);
		Assert.Equal(0, Time.timeScale);

		// Resume restores time and the saved volume and hides the banner at once. The panel goes
		// after 0.4 s, and when reopened all its parts must be at full alpha.
		l.menu.ResumeGame();
		Assert.Equal((1f, 0.7f), (Time.timeScale, AudioListener.volume));
		Assert.False(l.admob.bannerShown);
		World.Run(0.4f);
		Assert.False(l.menu.pausePanel.activeSelf);
		l.menu.ShowPausePanel();
		Assert.True(Shown(l.menu.pausePanel));
	}

	[Fact]
	public void SettingsReadThePrefsAndClosingSavesAndAppliesThem()
	{
		World.Reset("Scene_01");
		// The sliders read RotateSpeed 20 and, with no volume saved, a volume of 1.
		PlayerPrefs.SetFloat("RotateSpeed", 20);
		Level l = Level.Build(reset: false);
		World.Frame();
		Slider turn = l.menu.cameraSlider.GetComponent<Slider>(), volume = l.menu.musicSlider.GetComponent<Slider>();
		l.menu.ShowPausePanel();
		l.menu.ShowSettingsPanel();
		Assert.Equal((20f, 1f), (turn.value, volume.value));
		World.Run(0.5f);
		Assert.True(l.menu.settingsPanel.activeSelf);
		Assert.False(l.menu.pausePanel.activeSelf);

		(turn.value, volume.value) = (40, 0.3f);
		// Closing saves both slider values as prefs, applies 40 to the controller's rotateSpeed
		// and brings the pause panel back fully shown.
		l.menu.HideSettingsPanel();
		World.Run(0.5f);
		Assert.Equal(40, l.fps.rotateSpeed);
		Assert.Equal((40f, 0.3f), (PlayerPrefs.GetFloat("RotateSpeed"), PlayerPrefs.GetFloat("AudioVolume")));
		Assert.True(l.menu.pausePanel.activeSelf);
		Assert.False(l.menu.settingsPanel.activeSelf);
		Assert.True(Shown(l.menu.pausePanel));
		l.menu.ShowSettingsPanel();
		Assert.True(Shown(l.menu.settingsPanel));
	}

	[Fact]
	public void TheShopOpensVisibleAgainAfterItWasClosed()
	{
		Level l = Level.Build();
		World.Frame();
		l.menu.ShowPausePanel();
		l.menu.ShowShopPanel();
		World.Run(0.5f);
		// A closed shop ends inactive at alpha 0, and opening it again must raise it back to 1.
		l.menu.HideShopPanel();
		World.Run(0.5f);
		Assert.False(l.menu.shopPanel.activeSelf);
		Assert.Equal(0, Alpha(l.menu.shopPanel));
		l.menu.ShowShopPanel();
		World.Run(0.5f);
		Assert.True(l.menu.shopPanel.activeSelf);
		Assert.Equal(1, Alpha(l.menu.shopPanel));
	}

	[Fact]
	public void RestartReloadsTheLevelAndExitGoesToTheMainMenu()
	{
		// Restart reloads Scene_04. The rebuild without reset stays in that scene for ExitGame,
		// which loads the main menu.
		Level.Build("Scene_04").menu.RestartGame();
		World.Frame();
		Assert.Equal("Scene_04", Application.loadedLevelName);
		Level.Build(reset: false).menu.ExitGame();
		World.Frame();
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueAfterGameOverShowsAnAdAndPlaysOn()
	{
		Level l = Level.Build();
		World.Frame();
		// 150 damage kills the player, and 2 s later game over shows. Continuing shows one
		// interstitial, puts the camera back at 0.871 and restores time and volume. The panel is
		// gone after 0.4 s.
		l.health.ApplyDamage(150);
		World.Run(2);
		l.menu.ContinueButton();
		Assert.Equal(1, SA_Singleton<UM_AdManager>.Instance.interstitialsShown);
		Assert.Equal(new Vector3(0, 0.871f, 0), l.cam.transform.localPosition);
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		World.Run(0.4f);
		Assert.False(l.menu.gameOverPanel.activeSelf);
	}

	[Fact]
	public void TheAButtonStaysDownForAQuarterSecond()
	{
		// aButton is still true at 0.2 s and false by 0.3 s.
		Level l = Level.Build();
		l.menu.AButton();
		World.Run(0.2f);
		Assert.True(l.menu.aButton);
		World.Run(0.1f);
		Assert.False(l.menu.aButton);
	}

	[Fact]
	public void NoAdsFailsUnpaidAndTurnsAdsOffOncePaid()
	{
		Level l = Level.Build();
		GameObject button = Level.Make(null, "BtnNoAds");
		BuyNoAdsScript buy = button.AddComponent<BuyNoAdsScript>();
		// Unpaid, the purchase logs a failure and banners still show.
		buy.BuyNoAds();
		Assert.Equal("Product noAds purchase Failed", Debug.log[^1]);
		l.admob.ShowBanner();
		Assert.True(l.admob.bannerShown);

		button.SetActive(false);
		button.SetActive(true);
		// Once paid, the purchase logs success and saves showMyAd 0. Banners stop showing, and
		// re-enabling the button hides it.
		SA_Singleton<UM_InAppPurchaseManager>.Instance.Pay("noAds");
		buy.BuyNoAds();
		Assert.Equal("Product noAds purchase Success", Debug.log[^1]);
		Assert.Equal(0, PlayerPrefs.GetInt("showMyAd", 1));
		l.admob.ShowBanner();
		Assert.False(l.admob.bannerShown);
		button.SetActive(false);
		button.SetActive(true);
		Assert.False(button.activeSelf);

		// A repeat purchase sets showMyAd back to 0 without logging, so the log holds only the
		// failure and the success.
		PlayerPrefs.SetInt("showMyAd", 1);
		buy.BuyNoAds();
		Assert.Equal(0, PlayerPrefs.GetInt("showMyAd", 1));
		Assert.Equal(2, Debug.log.Count);
	}
}
