// Stand-ins for the store and ad plug-ins (SA_Singleton, UM_InAppPurchaseManager, UM_AdManager,
// MyAdmobScript). The store answers unpaid: nothing is owned and a purchase fails, unless a test
// itself has the buyer pay with Pay(id).
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	/// <summary>The one T in the scene, made when there is none.</summary>
	public static T Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}

public class UM_InAppProduct
{
	public string id;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	readonly HashSet<string> owned = new HashSet<string>();
	readonly HashSet<string> paying = new HashSet<string>();

	public void Init() { }
	public bool IsProductPurchased(string id) => owned.Contains(id);

	public void Purchase(string id)
	{
		bool paid = paying.Remove(id);
		if (paid)
			owned.Add(id);
		OnPurchaseFlowFinishedAction?.Invoke(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = id } });
	}

	/// <summary>For a test only: the buyer pays for the next purchase of this product.</summary>
	public void Pay(string id) => paying.Add(id);

	internal static void Clear() => OnPurchaseFlowFinishedAction = null;
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	public int interstitialsShown;
	public void StartInterstitialAd() => interstitialsShown++;
}

public class MyAdmobScript : MonoBehaviour
{
	public bool bannerShown;
	public void ShowBanner() => bannerShown = PlayerPrefs.GetInt("showMyAd", 1) != 0;
	public void HideBanner() => bannerShown = false;
}
