/*
 * Drives the in-game UI by toggling HUD objects, pause, settings, shop and game-over panels, and
 * scene changes. Panel transitions run as coroutines started by name, so each string must match a
 * method below. All panel coroutines fade Graphics with ignoreTimeScale set, because the game is
 * paused while they run. Audio volume and the "RotateSpeed" and "AudioVolume" prefs are shared
 * with the settings sliders. The next-level button hands off to LevelPortal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {
	public GameObject itemKey;
	public GameObject itemKanistra;
	public GameObject itemKran;
	public GameObject knifeImage;
	public GameObject axeImage;
	public GameObject pistoletImage;
	public GameObject avtomatImage;
	public GameObject karabinImage;
	public GameObject ammoText;
	public GameObject useButton;
	public GameObject takeButton;
	public GameObject energyImage;
	public GameObject keyImage;
	public GameObject kanistraImage;
	public GameObject kranImage;
	public GameObject reloadButton;
	public GameObject loadingImage;

	public GameObject pausePanel;
	public GameObject settingsPanel;
	public GameObject shopPanel;
	public GameObject cameraSlider;
	public GameObject musicSlider;
	public GameObject gameOverPanel;
	public GameObject continueButton;

	[HideInInspector] public bool aButton = false;

	/// <summary>
	/// Volume is muted at once; the coroutine sets timeScale to 0, so gameplay stops in the same
	/// frame.
	/// </summary>
	public void ShowPausePanel() {
		FindObjectOfType<MyAdmobScript>().ShowBanner ();
		StartCoroutine ("StartShowPausePanel");
		AudioListener.volume = 0;
	}
	/// <summary>
	/// timeScale must be 1 before the hide coroutine starts: its unscaled 0.35 s wait would never
	/// finish at timeScale 0.
	/// </summary>
	public void ResumeGame() {
		Time.timeScale = 1;
		FindObjectOfType<MyAdmobScript>().HideBanner ();
		StartCoroutine ("StartHidePausePanel");
		AudioListener.volume = PlayerPrefs.GetFloat ("AudioVolume", 1f);
	}
	/// <summary>
	/// timeScale is reset before reloading because it persists across scene loads and would leave
	/// the fresh scene frozen.
	/// </summary>
	public void RestartGame() {
		Time.timeScale = 1;
		FindObjectOfType<MyAdmobScript>().HideBanner ();
		ShowLoadingImage ();
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void ShowSettingsPanel() {
		StartCoroutine ("StartShowSettingsPanel");
		// Sliders are filled from saved prefs each time the panel opens, falling back to 12 and 1
		// when nothing has been saved yet.
		cameraSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("RotateSpeed", 12);
		musicSlider.GetComponent<Slider> ().value = PlayerPrefs.GetFloat ("AudioVolume", 1f);
	}
	public void HideSettingsPanel() {
		// The rotate speed goes to FPSController only outside the Windows editor, but both prefs
		// are written on every platform.
		if (Application.platform != RuntimePlatform.WindowsEditor) {
			FindObjectOfType<FPSController>().rotateSpeed = cameraSlider.GetComponent<Slider> ().value;
		}
		PlayerPrefs.SetFloat ("RotateSpeed", cameraSlider.GetComponent<Slider> ().value);
		PlayerPrefs.SetFloat ("AudioVolume", musicSlider.GetComponent<Slider> ().value);
		StartCoroutine ("StartHideSettingsPanel");
	}
	public void ShowShopPanel() {
		StartCoroutine ("StartShowShopPanel");
	}
	public void HideShopPanel() {
		StartCoroutine ("StartHideShopPanel");
	}
	/// <summary>
	/// Resets the camera's local position, restores the saved volume and unpauses before fading out
	/// the game-over panel.
	/// </summary>
	public void ContinueButton() {
		SA_Singleton<UM_AdManager>.Instance.StartInterstitialAd();

		Camera.main.transform.localPosition = new Vector3 (0f, 0.871f, 0f);
		AudioListener.volume = PlayerPrefs.GetFloat ("AudioVolume", 1f);
		Time.timeScale = 1;
		StartCoroutine ("StartHideGameOverPanel");
	}
	public void ExitGame() {
		Time.timeScale = 1;
		FindObjectOfType<MyAdmobScript> ().HideBanner ();
		ShowLoadingImage ();
		Application.LoadLevel ("Scene_MainMenu");
	}

	public void ShowUseButton() { useButton.SetActive(true); }
	public void HideUseButton() { useButton.SetActive(false); }
	public void ShowTakeButton() { takeButton.SetActive(true); }
	public void HideTakeButton() { takeButton.SetActive(false); }

	public void ShowKnifeImage() { knifeImage.SetActive (true); }
	public void HideKnifeImage() { knifeImage.SetActive (false); }

	public void ShowAxeImage() { axeImage.SetActive(true); }
	public void HideAxeImage() { axeImage.SetActive (false); }

	public void ShowPistoletImage() { pistoletImage.SetActive(true); }
	public void HidePistoletImage() { pistoletImage.SetActive(false); }

	public void ShowAvtomatImage() { avtomatImage.SetActive(true); }
	public void HideAvtomatImage() { avtomatImage.SetActive(false); }

	public void ShowKarabinImage() { karabinImage.SetActive(true); }
	public void HideKarabinImage() { karabinImage.SetActive(false); }

	/// <summary>
	/// Fades the panel in over 0.35 s while time is stopped, which works only because
	/// ignoreTimeScale is true. The continue button is hidden every time.
	/// </summary>
	public void ShowGameOver() {
		AudioListener.volume = 0;
		Time.timeScale = 0;
		gameOverPanel.SetActive (true);
		HideContinueButton ();
		foreach (Graphic item in gameOverPanel.GetComponentsInChildren<Graphic> () ) {
			// A zero-duration fade snaps each Graphic to transparent so the next call fades from 0
			// to 1 instead of from its current alpha.
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
	}
	public void HideContinueButton() {
		continueButton.SetActive (false);
	}

	public void ShowEnergyImage() { energyImage.SetActive(true); }
	public void HideEnergyImage() { energyImage.SetActive (false); }

	public void ShowKeyImage() { keyImage.SetActive (true); }
	public void HideKeyImage() { keyImage.SetActive (false); }

	public void ShowKranImage() { kranImage.SetActive(true); }
	public void HideKranImage() { kranImage.SetActive (false); }

	public void ShowItemKey() { itemKey.SetActive(true); }
	public void HideItemKey() { itemKey.SetActive (false); }


	public void ShowItemKanistra() { itemKanistra.SetActive(true); }
	public void HideItemKanistra() { itemKanistra.SetActive (false); }

	public void ShowItemKran() { itemKran.SetActive (true); }
	public void HideItemKran() { itemKran.SetActive (false); }

	public void ShowKanistraImage() { kanistraImage.SetActive (true); }
	public void HideKanistraImage() { kanistraImage.SetActive (false); }

	public void ShowLoadingImage() { loadingImage.SetActive (true); }

	/// <summary>
	/// Debounces presses: aButton stays true for 0.25 s and further calls in that window are
	/// ignored.
	/// </summary>
	public void AButton() {
		if (aButton == false) {
			StartCoroutine ("StartAButton");
		}
	}
	IEnumerator StartAButton() {
		aButton = true;
		yield return new WaitForSeconds (0.25f);
		aButton = false;
	}

	/// <summary>
	/// Formats clip and reserve, e.g. clip 7 and reserve 21 show "7 / 21".
	/// </summary>
	public void SetAmmo(int clip, int reserve) {
		ammoText.GetComponent<Text> ().text = clip.ToString () + " / " + reserve.ToString ();
	}

	public void ShowWeaponControllerButtons() {
		reloadButton.SetActive (true);
	}
	public void HideWeaponControllerButtons() {
		reloadButton.SetActive (false);
	}

	/// <summary>
	/// Starts the fade, then briefly sets timeScale to 0.001 so the scaled wait can run before it
	/// returns to 0.
	/// </summary>
	IEnumerator StartShowPausePanel() {
		pausePanel.SetActive (true);
		Time.timeScale = 0;
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
		Time.timeScale = 0.001f;
		// At timeScale 0.001 this waits 0.35 × 0.001 = 0.00035 scaled seconds, which is 0.35 real
		// seconds, matching the fade length.
		yield return new WaitForSeconds (0.35f * Time.timeScale);
		Time.timeScale = 0;
	}
	/// <summary>
	/// Runs after ResumeGame has restored timeScale, so the plain 0.35 s wait ends and the panel is
	/// deactivated once the fade-out finishes.
	/// </summary>
	IEnumerator StartHidePausePanel() {
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		yield return new WaitForSeconds (0.35f);
		pausePanel.SetActive (false);
	}

	/// <summary>
	/// Cross-fades from the pause panel to the settings panel, then deactivates the pause panel
	/// once the 0.35 real-second wait ends.
	/// </summary>
	IEnumerator StartShowSettingsPanel() {
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		settingsPanel.SetActive (true);
		foreach (Graphic item in settingsPanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
		Time.timeScale = 0.001f;
		yield return new WaitForSeconds (0.35f * Time.timeScale);
		Time.timeScale = 0;
		pausePanel.SetActive (false);
	}
	/// <summary>
	/// Mirror of the show transition: the pause panel is reactivated and faded in before the
	/// settings panel is turned off.
	/// </summary>
	IEnumerator StartHideSettingsPanel() {
		foreach (Graphic item in settingsPanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		pausePanel.SetActive (true);
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
		Time.timeScale = 0.001f;
		yield return new WaitForSeconds (0.35f * Time.timeScale);
		Time.timeScale = 0;
		settingsPanel.SetActive (false);
	}
	/// <summary>
	/// Same cross-fade pattern as settings, with the shop panel replacing the pause panel.
	/// </summary>
	IEnumerator StartShowShopPanel() {
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		shopPanel.SetActive (true);
		foreach (Graphic item in shopPanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
		Time.timeScale = 0.001f;
		yield return new WaitForSeconds (0.35f * Time.timeScale);
		Time.timeScale = 0;
		pausePanel.SetActive (false);
	}
	/// <summary>
	/// Restores the pause panel and fades it in, then deactivates the shop panel after the wait.
	/// </summary>
	IEnumerator StartHideShopPanel() {
		foreach (Graphic item in shopPanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		pausePanel.SetActive (true);
		foreach (Graphic item in pausePanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0f, true);
			item.CrossFadeAlpha (1, 0.35f, true);
		}
		Time.timeScale = 0.001f;
		yield return new WaitForSeconds (0.35f * Time.timeScale);
		Time.timeScale = 0;
		shopPanel.SetActive (false);
	}

	/// <summary>
	/// Started only after ContinueButton sets timeScale to 1, so the unscaled wait completes.
	/// </summary>
	IEnumerator StartHideGameOverPanel() {
		foreach (Graphic item in gameOverPanel.GetComponentsInChildren<Graphic> () ) {
			item.CrossFadeAlpha (0f, 0.35f, true);
		}
		yield return new WaitForSeconds (0.35f);
		gameOverPanel.SetActive (false);
	}

	public void BtnNextLevel() {
		FindObjectOfType<LevelPortal> ().LevelDone ();
	}
}
