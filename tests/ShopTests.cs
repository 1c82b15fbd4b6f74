using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static void Offline() { Application.internetReachability = NetworkReachability.NotReachable; }

    [Fact]
    public void RefusedNoAdsPurchaseRunsBuyFail()
    {
        Load("menu");
        Wait(1.1f);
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
        Load("menu");
        DDDStoreManager.Instance.Approve("NoAds");
        Click("Main", "BuyINAPPItemsAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        Assert.Contains("[analytics] inapp_success 0", Log);
    }

    [Fact]
    public void NoPurchaseOfflineOrOnceAdFree()
    {
        Load("menu");
        Offline();
        Click("Main", "BuyINAPPItemsAds");
        Click("Main", "BuyINAPPItemsCombo2");
        Click("Main", "RestorePur");
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        PlayerPrefs.SetInt("NoAds", 1);
        Click("Main", "BuyINAPPItemsAds");
        Click("Main", "BuyINAPPItemsCombo2");
        Assert.DoesNotContain("[store]", Log);
        Assert.DoesNotContain("inapp", Log);
    }

    [Fact]
    public void ShopPurchaseAndRestoreAreRefused()
    {
        Load("menu");
        Click("Main", "BuyINAPPItemsCombo2");
        Click("Main", "RestorePur");
        Assert.Contains("[store] purchase of product 0 refused", Log);
        Assert.Contains("[analytics] inapp_start 0", Log);
        Assert.Contains("[store] restored", Log);
    }

    [Fact]
    public void CrossPromotionTapAsksTheShop()
    {
        Load("freerun");
        AMEvents.Ad.TapCross();
        Assert.Contains("[store] purchase of product 0 refused", Log);
        Assert.Contains("[analytics] inapp_start 0", Log);

        UnityIAPShop.Instance.CompletePurchase(0);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.Contains("[analytics] inapp_success 0", Log);
    }

    [Fact]
    public void PriceLabelsShowThePriceOnline()
    {
        Load("menu");
        Wait(0.1f);
        Assert.Equal("$1.99", Find("NoAdsPrice").GetComponent<UILabel>().text);
        Assert.False(Find("NoAdsPriceNoNet").GetComponent<UITexture>().enabled);
        Assert.Equal("$1.99", Find("NoAdsPriceCanvas").GetComponent<Text>().text);
        Assert.False(Find("NoAdsPriceCanvasNoNet").activeSelf);

        Offline();
        Wait(0.1f);
        Assert.True(Find("NoAdsPriceNoNet").GetComponent<UITexture>().enabled);
        Assert.False(Find("NoAdsPrice").GetComponent<UILabel>().enabled);
        Assert.True(Find("NoAdsPriceCanvasNoNet").activeSelf);
        Assert.False(Find("NoAdsPriceCanvas").activeSelf);
    }

    [Fact]
    public void CanvasPriceWithoutAShopShowsNoNet()
    {
        Load("menu");
        UnityEngine.Object.Destroy(UnityIAPShop.Instance);
        Wait(0.1f);
        Assert.True(Find("NoAdsPriceCanvasNoNet").activeSelf);
        Assert.False(Find("NoAdsPriceCanvas").activeSelf);
    }

    [Fact]
    public void AddEnergyShowsWhileAVideoIsReady()
    {
        AMEvents.Ad.loaded = false;
        Load("menu");
        var texture = Find("AddEnergy").GetComponent<UITexture>();
        Assert.False(texture.enabled);
        AMEvents.Ad.loaded = true;
        Wait(1.1f);
        Assert.True(texture.enabled);

        AMEvents.Ad.RewardedVideo.Show();
        AMEvents.Ad.loaded = false;
        Wait(0.04f);
        Assert.Contains("[vibrate]", Log);
        Assert.False(texture.enabled);
    }

    [Fact]
    public void StoreLinkOpensTheStorePage()
    {
        Load("menu");
        Click("StoreLink", "ToLink");
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=", Log);
    }
}
