// Stand-in for the phone's native bridge (WP8Native): it records the last share and whether the
// preloader shows, and keeps the shown popup's answer callbacks so the host can answer it.
using System;

public static class WP8Native
{
	internal static void Clear()
	{
		Social.lastShare = default;
		Popups.Close();
		Utils.preloaderShown = false;
	}

	public static class Social
	{
		/// <summary>The last share: its kind, text and image (Base64 PNG or empty).</summary>
		public static (string kind, string text, string image) lastShare;

		public static void FacebookPost(string text, string image) => lastShare = ("Facebook", text, image);
		public static void TwitterPost(string text, string image) => lastShare = ("Twitter", text, image);
		public static void ShareMedia(string text, string image) => lastShare = ("Share", text, image);
		public static void SendMail(string subject, string body, string recipients, string image) =>
			lastShare = ("Mail", subject + "\n" + body + "\n" + recipients, image);
	}

	public static class Popups
	{
		public static string kind, title, message;
		static Action onOk, onCancel;

		public static void ShowDialog(string title, string message, Action ok, Action cancel) => Show("Dialog", title, message, ok, cancel);
		public static void ShowMessage(string title, string message, Action ok) => Show("Message", title, message, ok, null);
		public static void ShowRateUs(string title, string message, Action rate, Action decline) => Show("RateUs", title, message, rate, decline);

		static void Show(string k, string t, string m, Action ok, Action cancel)
		{
			(kind, title, message, onOk, onCancel) = (k, t, m, ok, cancel);
		}

		/// <summary>For the host: the user answers the shown popup.</summary>
		public static void Answer(bool ok)
		{
			Action answer = ok ? onOk : onCancel;
			Close();
			answer?.Invoke();
		}

		internal static void Close() => Show(null, null, null, null, null);
	}

	public static class Utils
	{
		public static bool preloaderShown;
		public static void ShowPreloader() => preloaderShown = true;
		public static void HidePreloader() => preloaderShown = false;
	}
}
