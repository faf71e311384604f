/*
 * Startup loads the bird prices into vars, plays bgSound and shows a banner; with canShowAds
 * cleared, a back reload plus a short wait leaves it hidden.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsSettingsPlaysMusicAndShowsBannerOnlyWhenAdsAreAllowed()
    {
        Game.Start();
        Assert.Equal(250, Game.Gui.vars.bird2Price);
        Assert.True(Game.Gui.bgSound.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("bgSound", Game.Gui.bgSound.GetComponent<AudioSource>().clip.name);
        Assert.True(AdsHelper.Instance.bannerShown);

        DB.Instance.canShowAds = false;
        Game.Taps("GUI.backBtn", "wait 0.1");
        Assert.False(AdsHelper.Instance.bannerShown);
    }
}
