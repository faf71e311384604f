// Stand-in for the ad network and the phone's native alert (AdsHelper): banners and interstitials
// are kept and printed; an alert is printed and keeps its OK and cancel actions until Answer.
using System;

public class AdsHelper
{
    public static AdsHelper Instance { get; set; } = new AdsHelper();

    public string screenshotName = "screenshot.png";
    public string gamescreenShotPath;
    public bool bannerShown;
    public int interstitialsShown;
    public string alertTitle;
    Action onOk;
    Action onCancel;

    public void ShowBannerAd()
    {
        bannerShown = true;
        Console.WriteLine("[ads] banner shown");
    }

    public void RequestBanner() { ShowBannerAd(); }

    public void RemoveBannerAd()
    {
        if (bannerShown)
        {
            Console.WriteLine("[ads] banner removed");
        }
        bannerShown = false;
    }

    public void ShowInterstitial()
    {
        interstitialsShown++;
        Console.WriteLine("[ads] interstitial shown");
    }

    public void ShowAlert(string title, string message, Action ok, Action cancel)
    {
        alertTitle = title;
        onOk = ok;
        onCancel = cancel;
        Console.WriteLine("[alert] " + title + ": " + message + " (ok / cancel)");
    }

    /// <summary>The user's answer to the open alert: OK or cancel runs its action, if it has one.</summary>
    public void Answer(bool ok)
    {
        Action action = ok ? onOk : onCancel;
        alertTitle = null;
        onOk = onCancel = null;
        action?.Invoke();
    }
}
