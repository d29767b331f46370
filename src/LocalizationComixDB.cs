using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class LocalizationComixDB {

	public static List <string> comix = new List<string>();
	public static bool isInit = false;
	public static int cgl = -1;

	public static void InitComix() {
		if (!isInit) {
			cgl = PlayerPrefs.GetInt ("cgl", 0);
			comix.Clear ();
			string l;
			if (cgl == 0) {
				StringReader l_0 = new StringReader (ComixEng.comixEng);
				l_0.ReadLine ();
				while ((l = l_0.ReadLine ()) != null) {
					comix.Add (l);
				}
				l_0.Dispose ();
			}

			if (cgl == 1) {
				StringReader l_0 = new StringReader (ComixRus.comixRus);
				l_0.ReadLine ();
				while ((l = l_0.ReadLine ()) != null) {
					comix.Add (l);
				}
				l_0.Dispose ();
			}

			if (cgl == 2) {
				StringReader l_0 = new StringReader (ComixDeu.comixDeu);
				l_0.ReadLine ();
				while ((l = l_0.ReadLine ()) != null) {
					comix.Add (l);
				}
				l_0.Dispose ();
			}

			isInit = true;
		}
	}
}
