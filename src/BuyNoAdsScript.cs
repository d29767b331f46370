/*
 * Offers a one-time purchase that sets the PlayerPrefs flag showMyAd to 0, which hides this button
 * the next time it is enabled.
 */
using UnityEngine;

public class BuyNoAdsScript : MonoBehaviour
{
	public const string NON_CONSUMABLE_PRODUCT_ID = "noAds";

	public void OnEnable ()
	{
		if (PlayerPrefs.GetInt ("showMyAd", 1) == 0) 
		{
			gameObject.SetActive (false);
		}
		else
		{
			UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
			SA_Singleton<UM_InAppPurchaseManager>.Instance.Init ();
		}
	}

	public void BuyNoAds()
	{
		// If the store already reports the product as owned, the flag is set directly without
		// starting a new purchase.
		if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased (NON_CONSUMABLE_PRODUCT_ID))
		{
			PlayerPrefs.SetInt ("showMyAd", 0);
		} 
		else 
		{
			SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase (NON_CONSUMABLE_PRODUCT_ID);
		}
	}

	private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
	{
		// The handler removes itself, so each subscription made in OnEnable handles a single
		// purchase result.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;

		if(result.isSuccess) 
		{
			PlayerPrefs.SetInt ("showMyAd", 0);
			Debug.Log ("Product " + result.product.id + " purchase Success");
		} 
		else
		{
			Debug.Log ("Product " + result.product.id + " purchase Failed");
		}
	}
}
