/*
 * Builds a static list of comic lines, chosen by the "cgl" pref, with one entry per text line
 * after the first. LocalizationComix indexes it by its field a.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class LocalizationComixDB {

	public static List <string> comix = new List<string>();
	public static bool isInit = false;
	public static int cgl = -1;

	public static void InitComix() {
		// isInit limits loading to once per run, so a later language change does not reload the
		// list.
		if (!isInit) {
			cgl = PlayerPrefs.GetInt ("cgl", 0);
			comix.Clear ();
			string line;
			if (cgl == 0) {
				StringReader reader = new StringReader (ComixEng.comixEng);
				// The first line is skipped, so entry 0 is the second line of the text.
				reader.ReadLine ();
				while ((line = reader.ReadLine ()) != null) {
					comix.Add (line);
				}
				reader.Dispose ();
			}

			if (cgl == 1) {
				StringReader reader = new StringReader (ComixRus.comixRus);
				reader.ReadLine ();
				while ((line = reader.ReadLine ()) != null) {
					comix.Add (line);
				}
				reader.Dispose ();
			}

			if (cgl == 2) {
				StringReader reader = new StringReader (ComixDeu.comixDeu);
				reader.ReadLine ();
				while ((line = reader.ReadLine ()) != null) {
					comix.Add (line);
				}
				reader.Dispose ();
			}

			isInit = true;
		}
	}
}
