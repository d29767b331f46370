// UM - WindowPhoneNative
using System;

/// <summary>
/// Base result.
/// </summary>
public class UM_BaseResult
{
	/// <summary>
	/// Is result succeeded.
	/// </summary>
	protected bool _IsSucceeded = true;


	/// <summary>
	/// Gets a value indicating whether this result IsSucceeded.
	/// </summary>
	/// <value><c>true</c> if this result IsSucceeded; otherwise, <c>false</c>.</value>
	public bool IsSucceeded{
		get {
			return _IsSucceeded;
		}
		set {
			_IsSucceeded = value;
		}
	}


	/// <summary>
	/// Gets a value indicating whether this result IsFailed.
	/// </summary>
	/// <value><c>true</c> if this result IsFailed; otherwise, <c>false</c>.</value>
	public bool IsFailed {
		get {
			return !_IsSucceeded;
		}
	}
}





/// <summary>
/// Windows phone 8 dialog.
/// </summary>
/// <description>
/// blank dialog box example
/// https://msdn.microsoft.com/en-us/library/windowsphone/develop/ff967557.aspx
/// </description>
public class WP8Dialog : WP8PopupBase {


	/// <summary>
	/// Init.
	/// </summary>
	public void init() {
		WP8Native.Popups.ShowDialog (title, message, OnOkDel, OnCancelDel);
	}

	/// <summary>
	/// Each call builds a new GameObject for the dialog. Attach OnComplete after Create returns;
	/// until then a result goes to the default empty handler.
	/// </summary>
	public static WP8Dialog Create (string title, string message) {
		WP8Dialog dialog = new UnityEngine.GameObject("WP8Dialog").AddComponent<WP8Dialog>();
		dialog.title = title;
		dialog.message = message;
		dialog.init();
		return dialog;
	}

	/// <summary>
	/// On ok click calback.
	/// </summary>
	public void OnOkDel() {
		// OnComplete runs before Destroy, and Object.Destroy takes effect only after the current
		// update loop, so the handler still sees a live component.
		OnComplete (WP8DialogResult.YES);
		UnityEngine.Object.Destroy (gameObject);
	}

	/// <summary>
	/// On cancel click calback.
	/// </summary>
	public void OnCancelDel () {
		OnComplete (WP8DialogResult.NO);
		UnityEngine.Object.Destroy (gameObject);
	}
}

/// <summary>
/// Window box example
/// https://msdn.microsoft.com/en-us/library/windowsphone/develop/ff967557.aspx
/// </summary>
public class WP8Message : WP8PopupBase {

	
	/// <summary>
	/// Init.
	/// </summary>
	public void init() {
		WP8Native.Popups.ShowMessage (title, message, onPopUpCallBack);
	}

	public static WP8Message Create (string title, string message) {
		WP8Message msg = new UnityEngine.GameObject("WP8Message").AddComponent<WP8Message>();
		msg.title = title;
		msg.message = message;
		msg.init();
		return msg;
	}
	
	
	/// <summary>
	/// On OK action.
	/// </summary>
	public void onPopUpCallBack() {
		OnComplete (WP8DialogResult.YES);
		UnityEngine.Object.Destroy (gameObject);
	}
}

public class WP8RateUsPopUp : WP8PopupBase {
	

	public static WP8RateUsPopUp Create (string title, string message) {
		WP8RateUsPopUp p = new UnityEngine.GameObject("WP8RateUsPopUp").AddComponent<WP8RateUsPopUp>();
		p.title = title;
		p.message = message;
		p.init();
		return p;
	}

	/// <summary>
	/// Init.
	/// </summary>
	public void init() {
		WP8Native.Popups.ShowRateUs (title, message, OnOkDel, OnCancelDel);
	}
	
	/// <summary>
	/// Event calback on rate us click
	/// </summary>
	public void OnOkDel() {
		OnComplete (WP8DialogResult.RATED);
		UnityEngine.Object.Destroy (gameObject);
	}
	
	/// <summary>
	/// Event fires when do not rate us clicked
	/// </summary>
	public void OnCancelDel () {
		// Declining reports DECLINED, not NO, so handlers can tell it apart from a plain cancel.
		OnComplete (WP8DialogResult.DECLINED);
		UnityEngine.Object.Destroy (gameObject);
	}
	
}

public class WP8PopupBase : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Both texts are set by Create before init runs.
	/// </summary>
	public string title;
	public string message;
	static Action<WP8DialogResult> void_action;
	/// <summary>
	/// The default no-op delegate lets OnComplete be invoked with no subscriber without a null
	/// reference. Each popup has its own handler.
	/// </summary>
	public Action<WP8DialogResult> OnComplete = delegate (WP8DialogResult response) {};
}

public enum WP8DialogResult {
	YES,
	NO,
	DECLINED,
	RATED
}
