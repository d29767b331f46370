/*
 * Holds results from Windows Phone purchase calls. A purchase response keeps its value as a
 * receipt on success and as an error otherwise. The init result always succeeds and exposes the
 * manager's current product list.
 */
using System.Collections.Generic;

public class WP8PurchseResponce {


	private WP8PurchaseCodes _code;
	private string _error;
	private string _receipt;

	public string productId;

	public WP8PurchseResponce (WP8PurchaseCodes c, string val) {
		_code = c;

		// IsSuccses reads _code, so _code must be set first.
		if(IsSuccses) {
			_receipt = val;
		} else {
			_error = val;
		}
	}

	public bool IsSuccses {
		get {
			if(_code == WP8PurchaseCodes.SUCCESS) {
				return true;
			} else {
				return false;
			}
		}
	}

	public string receipt {
		get {
			return _receipt;
		}
	}

	public string error {
		get {
			return _error;
		}
	}
}





public class WP8_InAppsInitResult : WP8_Result  {

	/// <summary>
	/// The base constructor is passed true, so this result always reports success.
	/// </summary>
	public WP8_InAppsInitResult () : base (true) {}

	public List<WP8ProductTemplate> products {
		get {
			// Read from the manager each time, not captured at construction.
			return WP8InAppPurchasesManager.instance.products;
		}
	}

}



public class WP8_Result  {
	protected bool _IsSucceeded = true;


	public WP8_Result (bool IsResultSucceeded) {
		_IsSucceeded = IsResultSucceeded;
	}

	public bool IsSucceeded {
		get {
			return _IsSucceeded;
		}
	}

	public bool IsFailed {
		get {
			return !_IsSucceeded;
		}
	}
}



public enum WP8PurchaseCodes {
	SUCCESS,
	FAILED
}
