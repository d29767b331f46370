using UnityEngine;
using System;

/// <summary>
/// A single shared instance comes from WPN_Singletone.instance, which may create it on first use.
/// </summary>
public class WP8SocialManager : WPN_Singletone<WP8SocialManager> {

	void Awake() {
		// Keeps the manager alive across scene loads so the instance is not found again or created
		// twice.
		GameObject.DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Shares the post on facebook
	/// </summary>
	/// <param name="text">Post Message</param>
	public void FacebookPost(string text) {
		FacebookPost(text, null);
	}

	/// <summary>
	/// Shares the post on facebook
	/// </summary>
	/// <param name="text">Post Message</param>
	/// <param name="texture">Post texture</param>
	public void FacebookPost(string text, Texture2D texture) {
		// With no image, the native call gets string.Empty, never null.
		if(texture == null) {
			WP8Native.Social.FacebookPost (text, string.Empty);
		} else {
			// EncodeToPNG needs a readable texture. A texture without Read/Write enabled makes it
			// throw before anything is posted.
			byte[] bytes = texture.EncodeToPNG();
			// The image reaches the native call as a Base64 string of the PNG bytes, not as a
			// texture.
			string base64String = Convert.ToBase64String(bytes);
			WP8Native.Social.FacebookPost (text, base64String);
		}
	}

	/// <summary>
	/// Posts the share to twitter.
	/// </summary>
	/// <param name="text">Post text</param>
	public void TwitterPost(string text) {
		TwitterPost(text, null);
	}

	/// <summary>
	/// Posts the share to twitter.
	/// </summary>
	/// <param name="text">Post text</param>
	/// <param name="texture">Texture.</param>
	public void TwitterPost(string text, Texture2D texture) {
		if(texture == null) {
			WP8Native.Social.TwitterPost (text, string.Empty);
		} else {
			byte[] bytes = texture.EncodeToPNG();
			string base64String = Convert.ToBase64String(bytes);
			WP8Native.Social.TwitterPost (text, base64String);
		}
	}


	/// <summary>
	/// Shows the sharing window.
	/// </summary>
	/// <param name="text">Sharing message</param>
	public void ShareMedia (string text) {
		ShareMedia (text, null);
	}

	/// <summary>
	/// Shows the sharing window.
	/// </summary>
	/// <param name="text">Sharing message</param>
	/// <param name="texture">Post texture</param>
	public void ShareMedia (string text, Texture2D texture) {
		if(texture != null) {
			byte[] bytes = texture.EncodeToPNG();
			string base64String = Convert.ToBase64String(bytes);
			WP8Native.Social.ShareMedia (text, base64String);
		} else {
			WP8Native.Social.ShareMedia (text, string.Empty);
		}
	}



	#region GMail


	/// <summary>
	/// Sends mail with no attachment. recipients is passed through as a single string.
	/// </summary>
	public void SendMail(string subject, string body, string recipients) {
		SendMail (subject, body, recipients, null);
	}


	public void SendMail(string subject, string body, string recipients, Texture2D texture) {
		if(texture == null) {
			WP8Native.Social.SendMail (subject, body, recipients, string.Empty);
		} else {
			byte[] bytes = texture.EncodeToPNG();
			string base64String = Convert.ToBase64String(bytes);
			WP8Native.Social.SendMail (subject, body, recipients, base64String);
		}
	}



	#endregion
}
