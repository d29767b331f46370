using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using RAIN.Core;

/// <summary>
/// Flips through comixPages one page at a time, fading pages out and in. It then starts the next
/// level or the ending scene.
/// </summary>
public class ComixScript : MonoBehaviour 
{

    public GameObject loadingPanel;

	/// <summary>
	/// Index of the visible page, kept between 0 and comixPages.Count - 1 by the button checks.
	/// </summary>
	int page;
    public List<GameObject> comixPages;

    GameObject btnRight;
    GameObject btnLeft;
    GameObject btnStart;

	/// <summary>
	/// True while a page flip is running, so extra clicks are ignored until both fades finish.
	/// </summary>
	bool startBtn;
   
	/// <summary>
	/// Direction of the pending flip: 1 moves forward and 0 moves back.
	/// </summary>
	int side;

    AudioClip btnSound;
    AudioSource audioSource;

	public void Awake () 
	{

        // Must run before anything reads the localized comic text.
        LocalizationComixDB.InitComix();

        btnRight = GameObject.Find("cx_BtnRight");
        btnLeft = GameObject.Find("cx_BtnLeft");
        btnStart = GameObject.Find("cx_BtnStart");

        // The viewer opens on the first page, so there is no going back and no start button yet.
        btnLeft.SetActive(false);
        btnStart.SetActive(false);

        btnSound = Resources.Load<AudioClip>("buttonsound");

        // A fresh AudioSource is added, so no source has to be set up in the scene for the click
        // sound.
        gameObject.AddComponent<AudioSource>();
        audioSource = gameObject.GetComponent<AudioSource>();

	}

    public void BtnRight()
    {
        // Ignored on the last page or while a flip runs, so page never passes the last index.
        if (page < comixPages.Count - 1 && !startBtn)
        {

            btnLeft.SetActive(true);
            side = 1;

            StartCoroutine("StartBtn");

            audioSource.PlayOneShot(btnSound);

        }
    }

    public void BtnLeft()
    {
        // Leaving the last page hides the start button again.
        if (page > 0 && !startBtn)
        {

            btnRight.SetActive(true);
            btnStart.SetActive(false);
            side = 0;

            StartCoroutine("StartBtn");

            audioSource.PlayOneShot(btnSound);

        }
    }

    IEnumerator StartBtn()
    {

        startBtn = true;

        // The old page fades out over 0.12 s before it is deactivated, so the fade stays visible.
        foreach (Graphic g in comixPages[page].GetComponentsInChildren<Graphic>())
        {
            g.CrossFadeAlpha(0, 0.12f, false);
        }

        yield return new WaitForSeconds(0.12f);

        comixPages[page].SetActive(false);

        if (side == 1)
        {
            page++;
        }
        else
        {
            page--;
        }

        // page has already moved by one inside the checked range, so this index is valid.
        comixPages[page].SetActive(true);

        if (page == 0)
        {
            btnLeft.SetActive(false);
        }

        if (page == comixPages.Count - 1)
        {
            btnRight.SetActive(false);
            btnStart.SetActive(true);
        }

        foreach (Graphic g in comixPages[page].GetComponentsInChildren<Graphic>())
        {
            // Alpha is first snapped to 0, because the page may still hold alpha 0 from an earlier
            // fade-out. The following fade then always starts from invisible.
            g.CrossFadeAlpha(0, 0, false);
            g.CrossFadeAlpha(1, 0.12f, false);
        }

        yield return new WaitForSeconds(0.12f);

        startBtn = false;

    }

    public void BtnStart()
    {
        audioSource.PlayOneShot(btnSound);
        loadingPanel.SetActive(true);
        // The scene name is built from the "level" pref. A pref of 3 loads "Scene_03", and a
        // missing pref gives 0 and loads "Scene_00". The last comic, "Comix_11", leads to the
        // ending instead.
        if (Application.loadedLevelName != "Comix_11")
            Application.LoadLevel("Scene_0" + PlayerPrefs.GetInt("level").ToString());
        else
            Application.LoadLevel("Scene_TheEnd");
    }

}
