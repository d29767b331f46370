using UnityEngine;

/// <summary>
/// Holds only static methods and keeps no state between calls.
/// </summary>
public class WP8NativeUtils {

	#region public properties methods

	/// <summary>
	/// Shows the preloader.
	/// </summary>
	public static void ShowPreloader() {
		WP8Native.Utils.ShowPreloader ();
	}

	/// <summary>
	/// Hides the preloader, make sure to call this method when all preload jobs are done
	/// </summary>
	public static void HidePreloader() {
		WP8Native.Utils.HidePreloader ();
	}

	#endregion
}
