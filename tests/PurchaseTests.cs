using UnityEngine;
using Xunit;

public class PurchaseTests : SceneTest {
	[Fact]
	public void RemoveAdsUnpaidChangesNothingAndPaidRemovesAdsAndHidesTheButton () {
		GameScene scene = Play ();
		scene.removeAds.onClick.Invoke ();
		Assert.Contains ("billing: item 1 unpaid", Host.log);
		Assert.True (scene.removeAds.gameObject.activeSelf);
		Assert.Equal (0, JCBridge.isAdsRemovedVal);
		// A paid remove-ads purchase hides its button and stops the interstitial at game over.
		JCBridge.PayNextPurchase ();
		scene.removeAds.onClick.Invoke ();
		Assert.False (scene.removeAds.gameObject.activeSelf);
		Hit (scene.dead);
		Host.Frame (110);
		Assert.True (UIManager.instance.gameOverScreen.activeSelf);
		Assert.DoesNotContain ("ads: interstitial shown", Host.log);
	}

	[Fact]
	public void PaidBikePurchasesUnlockTheirBikes () {
		Play ();
		InAppHandler.instance.BuyInAppNum (2);
		Assert.Equal (0, PlayerPrefs.GetInt ("BikeStatus_5"));
		// PayNextPurchase is called before each paid purchase; items 2 and 3 set BikeStatus_5 and
		// BikeStatus_6.
		JCBridge.PayNextPurchase ();
		InAppHandler.instance.BuyInAppNum (2);
		JCBridge.PayNextPurchase ();
		InAppHandler.instance.BuyInAppNum (3);
		Assert.Equal (1, PlayerPrefs.GetInt ("BikeStatus_5"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BikeStatus_6"));
	}

	[Fact]
	public void RestoreAsksBillingWhichHasNothingToRestore () {
		GameScene scene = Play ();
		// Restore goes through billing, which logs that there is nothing to restore.
		scene.restore.onClick.Invoke ();
		Assert.Contains ("Restore Request...", Host.log);
		Assert.Contains ("billing: restore, nothing to restore", Host.log);
	}
}
