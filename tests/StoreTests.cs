/*
 * Covers the store, purchases, external links, Play Games sign-in, screenshots and the back-key
 * quit prompt. Purchases succeed only when the test sets Store.paid, which Game.Start resets to
 * false, and the results are read from DB.Instance and from the alert title kept by the ads
 * helper. Reloads with Game.Start and the saved data folder check that a purchase persists.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    static GameObject CanvasTop => GameObject.Find("CanvasTop");

    [Fact]
    public void StoreOpensUnderCanvasTopWithItsButtonsDisabled()
    {
        Game.Start();
        // Opening the store disables the three store buttons and puts the store instance first
        // under CanvasTop.
        Game.Taps("GUI.OnStore");
        Assert.False(Game.Gui.storeMenu.interactable);
        Assert.False(Game.Gui.storeGameOver.interactable);
        Assert.False(Game.Gui.storeCharacters.interactable);
        Assert.Equal("Store(Clone)", CanvasTop.transform.GetChild(0).name);
    }

    [Fact]
    public void UnpaidPurchasesAlertAndGrantNothing()
    {
        Game.Start();
        // Store.paid is false here, so this purchase and the later no-ads one both end in PURCHASE
        // FAILED, with no coins and ads still on.
        Game.Taps("Purchaser.BuyStarterPackConsumable");
        Assert.Equal("PURCHASE FAILED", AdsHelper.Instance.alertTitle);
        Game.Taps("ok", "GUI.NoAds");
        Assert.Equal("PURCHASE FAILED", AdsHelper.Instance.alertTitle);
        Assert.Equal(0, DB.Instance.TotalCoins);
        Assert.True(DB.Instance.canShowAds);
    }

    [Theory]
    [InlineData("Purchaser.BuyStarterPackConsumable", 1000)]
    [InlineData("Purchaser.BuySpecialPackConsumable", 3500)]
    [InlineData("Purchaser.BuySupremePackConsumable", 7500)]
    [InlineData("Purchaser.BuyUltimatePackConsumable", 20000)]
    public void PaidPacksAddTheirCoins(string tap, int coins)
    {
        // Coins start at 0, so the total after one purchase equals that pack's amount.
        Game.Start();
        Store.paid = true;
        Game.Taps(tap);
        Assert.Equal(coins, DB.Instance.TotalCoins);
        Assert.Equal("Purchase Successfull", AdsHelper.Instance.alertTitle);
    }

    [Fact]
    public void PaidNoAdsTurnsAdsOffForGood()
    {
        Game.Start();
        string data = Application.persistentDataPath;
        Store.paid = true;
        // A paid no-ads purchase clears both ad flags, hides the banner and the button; the reload
        // from the same folder shows that the flag was saved.
        Game.Taps("GUI.NoAds");
        Assert.False(DB.Instance.canShowAds);
        Assert.False(DB.Instance.canShowInterstitial);
        Assert.False(AdsHelper.Instance.bannerShown);
        Assert.False(Game.Gui.NoAdsButton.activeSelf);
        Assert.Equal("Purchase Successfull", AdsHelper.Instance.alertTitle);

        Game.Start(data);
        Assert.False(DB.Instance.canShowAds);
        Assert.False(AdsHelper.Instance.bannerShown);
    }

    [Fact]
    public void PurchaseBeforeTheStoreIsReadyAndRestoreOnAndroidDoNothing()
    {
        Game.Start();
        Store.paid = true;
        Game.Taps("GUI.RestorePurchase");
        // The first restore does nothing; clearing these private static fields by reflection puts
        // Purchaser back in its not-ready state, after which a purchase and a restore grant no
        // coins and raise no alert.
        foreach (string store in new[] { "m_StoreController", "m_StoreExtensionProvider" })
        {
            typeof(Purchaser).GetField(store, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Game.Taps("Purchaser.BuyStarterPackConsumable", "GUI.RestorePurchase");
        Assert.Equal(0, DB.Instance.TotalCoins);
        Assert.Null(AdsHelper.Instance.alertTitle);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Game.Start();
        // Console output is captured so the open lines can be read back, and the original writer
        // is restored in finally even if a tap throws.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Game.Taps("GUI.rateBtn", "GUI.OnMoreGames", "GUI.Oninfo");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Substring(14) drops the 14-character "[device] open " prefix, leaving the opened
        // address; the order matches the three taps.
        Assert.Equal(new[] { Game.Gui.vars.rateUrl, "https://play.google.com/store/search?q=seltedex&c=apps", "http://seltedex.example/appsandgames/" },
            printed.ToString().Split(Environment.NewLine).Where(l => l.StartsWith("[device] open ")).Select(l => l.Substring(14)));
    }

    [Fact]
    public void PlayGamesSignsInShowsBoardsAndDropsUnlocksAfterLogOut()
    {
        Game.Start();
        // Game.Start signs in, the two taps record their screens, and after logging out an unlock
        // records nothing.
        Assert.True(Social.localUser.authenticated);
        Game.Taps("GUI.leaderBtn", "GUI.OnAchievements");
        Assert.Contains("leaderboard CgkIy7eXxL0MEAIQAQ", PlayGamesPlatform.Instance.screens);
        Assert.Contains("achievements", PlayGamesPlatform.Instance.screens);

        Game.Taps("PlayService.OnLogOut");
        Assert.False(Social.localUser.authenticated);
        PlayService.Instance.OnUnlockAchievment2();
        Assert.Empty(PlayGamesPlatform.Instance.achievements);
    }

    [Fact]
    public void ScreenshotReplacesTheOlderFileAfterTheFrame()
    {
        Game.Start();
        string path = Path.Combine(Application.persistentDataPath, AdsHelper.Instance.screenshotName);
        Directory.CreateDirectory(Application.persistentDataPath);
        // Pre-writing the file lets the test tell the new screenshot from the old one by its
        // content.
        File.WriteAllText(path, "older");
        Game.Taps("GUI.TakeScreenShot");
        Assert.Equal(Application.persistentDataPath + "/" + AdsHelper.Instance.screenshotName, AdsHelper.Instance.gamescreenShotPath);
        Assert.True(File.Exists(path));
        Assert.NotEqual("older", File.ReadAllText(path));
    }

    [Fact]
    public void BackKeyAsksOnceAndNoClosesThePromptAfterASecond()
    {
        Game.Start();
        // Two escapes still leave one prompt; after No, the close animation is playing at 0.9 s
        // and the prompt is gone by 1.1 s, so escape can open it again.
        Game.Taps("escape", "escape");
        Assert.Single(CanvasTop.GetComponentsInChildren<GameQuit>());

        Game.Taps("GameQuit.OnNo", "wait 0.9");
        Assert.Equal("SettingsPanelClose", CanvasTop.GetComponentInChildren<Animator>().playing);
        Game.Taps("wait 0.2");
        Assert.Empty(CanvasTop.GetComponentsInChildren<GameQuit>());
        Game.Taps("escape");
        Assert.Single(CanvasTop.GetComponentsInChildren<GameQuit>());

        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed right after the tap so it cannot fire in a later test.
        Application.quitting += onQuit;
        Game.Taps("GameQuit.OnYes");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
