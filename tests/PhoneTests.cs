/*
 * Checks the phone wrappers by reading back what the WP8Native bridge recorded: the last share,
 * popup and preloader state, along with the purchase result objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PhoneTests
{
	[Fact]
	public void SharesReachTheBridgeWithNoImageOrTheTexturesPng()
	{
		World.Reset();
		WP8SocialManager social = WP8SocialManager.instance;
		// A post without an image sends an empty image string. One with a texture sends it as
		// base64, whose first four bytes are compared with a fixed header.
		social.FacebookPost("hi");
		Assert.Equal(("Facebook", "hi", ""), WP8Native.Social.lastShare);
		social.TwitterPost("tweet", new Texture2D(2, 2));
		byte[] png = Convert.FromBase64String(WP8Native.Social.lastShare.image);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal("Twitter", WP8Native.Social.lastShare.kind);
		social.ShareMedia("look", new Texture2D(1, 1));
		Assert.Equal(("Share", "look"), (WP8Native.Social.lastShare.kind, WP8Native.Social.lastShare.text));
		// SendMail joins subject, body and recipient with newlines and sends no image.
		social.SendMail("s", "b", "a@b.c");
		Assert.Equal(("Mail", "s\nb\na@b.c", ""), WP8Native.Social.lastShare);

		// After a scene load the social manager is still the same live instance.
		Application.LoadLevel("Scene_01");
		World.Frame();
		Assert.Same(social, WP8SocialManager.instance);
		Assert.True(social);
	}

	[Theory]
	[InlineData("Dialog", true, WP8DialogResult.YES)]
	[InlineData("Dialog", false, WP8DialogResult.NO)]
	[InlineData("Message", true, WP8DialogResult.YES)]
	[InlineData("RateUs", true, WP8DialogResult.RATED)]
	[InlineData("RateUs", false, WP8DialogResult.DECLINED)]
	public void APopupShowsAndItsAnswerReachesOnComplete(string kind, bool ok, WP8DialogResult expected)
	{
		World.Reset();
		// Each popup kind reaches the bridge with its title and message. The answer arrives in
		// OnComplete after a frame, and then the popup object is destroyed.
		WP8PopupBase popup = kind == "Dialog" ? WP8Dialog.Create("T", "M") : kind == "Message" ? WP8Message.Create("T", "M") : WP8RateUsPopUp.Create("T", "M");
		Assert.Equal((kind, "T", "M"), (WP8Native.Popups.kind, WP8Native.Popups.title, WP8Native.Popups.message));
		WP8DialogResult? answer = null;
		popup.OnComplete = r => answer = r;
		WP8Native.Popups.Answer(ok);
		World.Frame();
		Assert.Equal(expected, answer);
		Assert.False(popup);
	}

	[Fact]
	public void PurchaseResultsKeepTheReceiptOrTheError()
	{
		World.Reset();
		// On success the string is kept as the receipt; on failure it is kept as the error.
		WP8PurchseResponce paid = new WP8PurchseResponce(WP8PurchaseCodes.SUCCESS, "receipt");
		Assert.Equal((true, "receipt", null), (paid.IsSuccses, paid.receipt, paid.error));
		WP8PurchseResponce failed = new WP8PurchseResponce(WP8PurchaseCodes.FAILED, "declined");
		Assert.Equal((false, null, "declined"), (failed.IsSuccses, failed.receipt, failed.error));
		// A new init result counts as succeeded and shares the purchase manager's product list.
		WP8_InAppsInitResult init = new WP8_InAppsInitResult();
		Assert.True(init.IsSucceeded);
		Assert.Same(WP8InAppPurchasesManager.instance.products, init.products);
	}

	[Fact]
	public void ThePreloaderShowsAndHides()
	{
		World.Reset();
		WP8NativeUtils.ShowPreloader();
		Assert.True(WP8Native.Utils.preloaderShown);
		WP8NativeUtils.HidePreloader();
		Assert.False(WP8Native.Utils.preloaderShown);
	}
}
