/*
 * Exercises the in-app purchase paths from the menu and from the freerun cross promotion against a
 * store that refuses unless a product is approved. The tests check NoAds, the banner, store and
 * analytics log lines, and price labels that follow internet reachability.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// GameTest's constructor puts reachability back online for every test.
    /// </summary>
    static void Offline() { Application.internetReachability = NetworkReachability.NotReachable; }

    [Fact]
    public void RefusedNoAdsPurchaseRunsBuyFail()
    {
        StartGame();
        // The block window is moved an hour back, so the interstitial request asserted below is
        // not held back by the ads policy.
        BlockWindowOver();
        Click("Main", "BuyINAPPItemsAds");
        Assert.Contains("[store] purchase of NoAds refused", Log);
        Assert.Contains("[analytics] InterstitialRequest", Log);
        Assert.Contains("[analytics] inapp_fail 0", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
    }

    [Fact]
    public void ApprovedNoAdsPurchaseTurnsAdsOff()
    {
        StartGame();
        // Approving NoAds first makes the same click succeed instead of reaching inapp_fail.
        DDDStoreManager.Instance.Approve("NoAds");
        Click("Main", "BuyINAPPItemsAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        Assert.Contains("[analytics] inapp_success 0", Log);
    }

    [Fact]
    public void CompletedShopPurchaseInTheMenuTurnsAdsOff()
    {
        StartGame();
        Click("Main", "BuyINAPPItemsCombo2");
        // Completing shop product 0 by hand is what turns ads off and plays the buy sound.
        UnityIAPShop.CompletePurchase(0);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        Assert.Contains("[sound] menu_buy", Log);
    }

    [Fact]
    public void NoPurchaseOfflineOrOnceAdFree()
    {
        StartGame();
        Offline();
        Click("Main", "BuyINAPPItemsAds");
        Click("Main", "BuyINAPPItemsCombo2");
        Click("Main", "RestorePur");
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        PlayerPrefs.SetInt("NoAds", 1);
        Click("Main", "BuyINAPPItemsAds");
        Click("Main", "BuyINAPPItemsCombo2");
        // Offline, and later online with NoAds already 1, none of the clicks writes a store or
        // inapp log line.
        Assert.DoesNotContain("[store]", Log);
        Assert.DoesNotContain("inapp", Log);
    }

    [Fact]
    public void ShopPurchaseAndRestoreAreRefused()
    {
        StartGame();
        Click("Main", "BuyINAPPItemsCombo2");
        Click("Main", "RestorePur");
        // The shop purchase logs its start and is refused, while restore still reports restored.
        Assert.Contains("[store] purchase of product 0 refused", Log);
        Assert.Contains("[analytics] inapp_start 0", Log);
        Assert.Contains("[store] restored", Log);
    }

    [Fact]
    public void CrossPromotionTapAsksTheShop()
    {
        StartGame();
        Load("freerun");
        // A tap on the cross promotion inside the freerun scene opens the same shop purchase as
        // the menu.
        AMEvents.Ad.TapCross();
        Assert.Contains("[store] purchase of product 0 refused", Log);
        Assert.Contains("[analytics] inapp_start 0", Log);

        UnityIAPShop.CompletePurchase(0);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.Contains("[analytics] inapp_success 0", Log);
    }

    [Fact]
    public void PriceLabelsShowThePriceOnline()
    {
        StartGame();
        Wait(0.1f);
        // Online, both the UI label and the Canvas text show the store price, and their no-network
        // markers are hidden.
        Assert.Equal("$1.99", Find("NoAdsPrice").GetComponent<UILabel>().text);
        Assert.False(Find("NoAdsPriceNoNet").GetComponent<UITexture>().enabled);
        Assert.Equal("$1.99", Find("NoAdsPriceCanvas").GetComponent<Text>().text);
        Assert.False(Find("NoAdsPriceCanvasNoNet").activeSelf);

        Offline();
        Wait(0.1f);
        // Offline, the no-network markers show and the price texts are disabled; going back online
        // reverses this.
        Assert.True(Find("NoAdsPriceNoNet").GetComponent<UITexture>().enabled);
        Assert.False(Find("NoAdsPrice").GetComponent<UILabel>().enabled);
        Assert.True(Find("NoAdsPriceCanvasNoNet").activeSelf);
        Assert.False(Find("NoAdsPriceCanvas").GetComponent<Text>().enabled);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Wait(0.1f);
        Assert.True(Find("NoAdsPrice").GetComponent<UILabel>().enabled);
        Assert.True(Find("NoAdsPriceCanvas").GetComponent<Text>().enabled);
        Assert.False(Find("NoAdsPriceCanvasNoNet").activeSelf);
    }

    [Fact]
    public void CanvasPriceWithoutAShopShowsNoNet()
    {
        StartGame();
        // Without a shop instance, the Canvas price falls back to the no-network marker even while
        // online.
        UnityEngine.Object.Destroy(UnityIAPShop.Instance);
        Wait(0.1f);
        Assert.True(Find("NoAdsPriceCanvasNoNet").activeSelf);
        Assert.False(Find("NoAdsPriceCanvas").GetComponent<Text>().enabled);
    }

    [Fact]
    public void AddEnergyShowsWhileAVideoIsReady()
    {
        AMEvents.Ad.loaded = false;
        StartGame();
        var texture = Find("AddEnergy").GetComponent<UITexture>();
        // The AddEnergy texture follows AMEvents.Ad.loaded: hidden while no video is loaded, shown
        // a second after one is.
        Assert.False(texture.enabled);
        AMEvents.Ad.loaded = true;
        Wait(1.1f);
        Assert.True(texture.enabled);

        AMEvents.Ad.RewardedVideo.Show();
        AMEvents.Ad.loaded = false;
        Wait(0.04f);
        // Showing the video logs a vibration, and unloading it hides the texture again.
        Assert.Contains("[vibrate]", Log);
        Assert.False(texture.enabled);
    }

    [Fact]
    public void StoreLinkOpensTheStorePage()
    {
        StartGame();
        Click("StoreLink", "ToLink");
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=", Log);
    }
}
