/*
 * Drives the menu, shop, settings and in-game screens through string taps and then checks GUI,
 * State, DB.Instance and the recorded Play Games calls. Each test begins with Game.Start, which
 * gives a fresh data folder and clears the DB instance, the ads helper, the store flag and the
 * recorded scores, achievements and screens, so no test sees another's progress. Tests that check
 * per-frame behaviour set Gui.score directly and call Engine.Frame so the update code reads the
 * new value. Entries such as "wait 0.2" in a tap list separate the steps whose timing the tests
 * check.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Key under which posted scores are recorded; StoreTests expects the same ID in the
    /// leaderboard screen entry.
    /// </summary>
    const string Leaderboard = "CgkIy7eXxL0MEAIQAQ";

    /// <summary>
    /// Looked up by tag on each use, so it finds whichever bird was instantiated after a selection
    /// or a restart.
    /// </summary>
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    [Fact]
    public void PlayClimbsAFloorPerTapAndReportsEachNewBest()
    {
        Game.Start();
        // With 19 restarts already stored, the test relies on the first start tap completing the
        // achievement checked below.
        DB.Instance.gamerestartCount = 19;
        Game.Taps("GUI.taptoStartBtn");
        Assert.Equal("Game", Game.State.state);
        Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["CgkIy7eXxL0MEAIQDg"]);

        // The first tap only moved the state to Game; these two each climb a floor, so the score
        // is 2, which beats the best of 0 and is posted.
        Game.Taps("GUI.taptoStartBtn", "GUI.taptoStartBtn");
        Assert.Equal(2, Game.Gui.score);
        Assert.Equal("2", Game.Gui.scoreGame.text);
        Assert.Equal(2, DB.Instance.BestScore);
        Assert.Equal(2, PlayGamesPlatform.Instance.scores[Leaderboard]);
    }

    [Fact]
    public void AClimbBelowTheBestLeavesTheBestAndTheLeaderboard()
    {
        Game.Start();
        // A best of 5 is above the single floor climbed here (score 1), so the best is kept and
        // nothing is posted.
        DB.Instance.BestScore = 5;
        Game.Taps("GUI.taptoStartBtn", "GUI.taptoStartBtn");
        Assert.Equal(1, Game.Gui.score);
        Assert.Equal(5, DB.Instance.BestScore);
        Assert.Empty(PlayGamesPlatform.Instance.scores);
    }

    [Fact]
    public void SceneryChangesWithTheFloorReached()
    {
        Game.Start();
        Assert.True(Game.Gui.HintPanelGame.activeSelf);
        // Thresholds traced here: by score 2 the hint is gone and background2 is still off, at 8
        // it turns on, clouds show at 20, and the moon shows at 50; achievements are completed at
        // 20, 50 and 100.
        Game.Gui.score = 2;
        Engine.Frame();
        Assert.False(Game.Gui.HintPanelGame.activeSelf);
        Assert.False(Game.Gui.background2.activeSelf);
        Game.Gui.score = 8;
        Engine.Frame();
        Assert.True(Game.Gui.background2.activeSelf);
        Assert.False(GameObject.Find("Clouds").GetComponent<MeshRenderer>().enabled);
        Game.Gui.score = 20;
        Engine.Frame();
        Assert.True(GameObject.Find("Clouds").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["CgkIy7eXxL0MEAIQAg"]);
        Game.Gui.score = 50;
        Engine.Frame();
        Assert.True(GameObject.Find("Moon").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["CgkIy7eXxL0MEAIQAw"]);
        Game.Gui.score = 100;
        Engine.Frame();
        Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["CgkIy7eXxL0MEAIQBA"]);
    }

    [Fact]
    public void SawsTurnAtTheEdgesAndSpeedUpWithTheScore()
    {
        Game.Start();
        SawMovement saw = GameObject.Find("Saw").GetComponent<SawMovement>();
        // Placed just inside the 170 edge, the saw ends below 170 after 0.1 s, so it moved back
        // inward; the mirrored check uses the -175 edge.
        saw.transform.position = new Vector3(169.5f, 0, 0);
        Engine.Run(0.1f);
        Assert.True(saw.transform.position.x < 170);
        saw.transform.position = new Vector3(-174.5f, 0, 0);
        Engine.Run(0.1f);
        Assert.True(saw.transform.position.x > -175);

        // The speed follows the score: 100 at 20 and 140 at 81.
        Game.Gui.score = 20;
        Engine.Frame();
        Assert.Equal(100, saw.speed);
        Game.Gui.score = 81;
        Engine.Frame();
        Assert.Equal(140, saw.speed);
    }

    [Fact]
    public void BirdShopShowsCoinsAndClosesAfterItsAnimation()
    {
        Game.Start();
        DB.Instance.TotalCoins = 300;
        Game.Taps("GUI.birdsBtn");
        Assert.True(Game.State.birds.activeSelf);
        // The coin label carries a leading space before the amount.
        Assert.Equal(" 300", Game.Gui.shopCoin.text);
        Assert.Equal("REACH 50TH FLOOR TO UNLOCK!", Game.Gui.reachText.text);

        // 0.2 s after the close tap the state is still Birds; after a further 0.2 s it is Menu and
        // the panel is hidden.
        Game.Taps("GUI.BirdsPanelClose", "wait 0.2");
        Assert.Equal("Birds", Game.State.state);
        Game.Taps("wait 0.2");
        Assert.Equal("Menu", Game.State.state);
        Assert.False(Game.State.birds.activeSelf);
    }

    [Theory]
    [InlineData(49, 0, 0, "REACH 50TH FLOOR TO UNLOCK!")]
    [InlineData(50, 1, 0, "REACH 100TH FLOOR TO UNLOCK!")]
    [InlineData(100, 1, 1, null)]
    public void BestScoreUnlocksBirdsSevenAndEight(int best, int seventh, int eighth, string reach)
    {
        Game.Start();
        DB.Instance.BestScore = best;
        Game.Taps("GUI.birdsBtn");
        Assert.Equal(seventh, DB.Instance.birdbought[6]);
        Assert.Equal(eighth, DB.Instance.birdbought[7]);
        Assert.Equal(reach == null, Game.Gui.Gameovertext.activeSelf);
        Assert.Equal(reach ?? "", Game.Gui.reachText.text);
    }

    [Fact]
    public void CoinsBuyABirdAndASecondTapSelectsIt()
    {
        Game.Start();
        DB.Instance.TotalCoins = 300;
        // Bird2's price is 250 (StartTests reads it from vars), so 300 - 250 leaves 50 coins, and
        // the bird's price label is disabled once owned.
        Game.Taps("GUI.birdsBtn", "GUI.buyBird Bird2");
        Assert.Equal(50, DB.Instance.TotalCoins);
        Assert.Equal(1, DB.Instance.birdbought[1]);
        Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["CgkIy7eXxL0MEAIQEQ"]);
        Assert.False(GameObject.Find("Bird2").GetComponentInChildren<Text>().enabled);

        // Tapping an owned bird selects it: BirdCount becomes 1, Bird2's index, the state returns
        // to Menu, and after 0.1 s the player is a Bird2 clone.
        Game.Taps("GUI.buyBird Bird2");
        Assert.Equal(1, DB.Instance.BirdCount);
        Assert.Equal("Menu", Game.State.state);
        Game.Taps("wait 0.1");
        Assert.Equal("Bird2(Clone)", Player.name);
    }

    [Fact]
    public void TooFewCoinsAlertAndItsOkOpensTheStore()
    {
        Game.Start();
        // 999 coins are not enough for Bird3, so nothing is spent or unlocked and the SORRY alert
        // appears; its ok opens the store under CanvasTop.
        DB.Instance.TotalCoins = 999;
        Game.Taps("GUI.birdsBtn", "GUI.buyBird Bird3");
        Assert.Equal("SORRY", AdsHelper.Instance.alertTitle);
        Assert.Equal(999, DB.Instance.TotalCoins);
        Assert.Equal(0, DB.Instance.birdbought[2]);

        Game.Taps("ok");
        Assert.Equal("Store(Clone)", GameObject.Find("CanvasTop").transform.GetChild(0).name);
    }

    [Fact]
    public void SettingsOpenAndCloseOnlyAfterTheAnimation()
    {
        Game.Start();
        Game.Taps("GUI.settingsBtn");
        Assert.True(Game.State.settings.activeSelf);
        // After 0.25 s the close animation is still playing and the state is still Settings; 0.1 s
        // later the panel is hidden and the state is Menu.
        Game.Taps("GUI.settingsclose", "wait 0.25");
        Assert.Equal("SettingsPanelClose", Game.State.settings.GetComponent<Animator>().playing);
        Assert.Equal("Settings", Game.State.state);
        Game.Taps("wait 0.1");
        Assert.Equal("Menu", Game.State.state);
        Assert.False(Game.State.settings.activeSelf);
    }

    [Fact]
    public void SoundButtonMutesEverySourceAndUnmutes()
    {
        Game.Start();
        AudioSource[] sources = new[] { Game.Gui.bgSound, Game.Gui.jumpSound, Game.Gui.ClickAudio, Game.Gui.ScoreSound }
            .Select(g => g.GetComponent<AudioSource>()).ToArray();
        Image icon = Game.Gui.MenuSound.transform.GetChild(1).GetComponent<Image>();
        Game.Taps("GUI.soundBtn");
        Assert.All(sources, s => Assert.True(s.mute));
        Assert.Same(Game.Gui.soundOff, icon.sprite);
        Game.Taps("GUI.soundBtn");
        Assert.All(sources, s => Assert.False(s.mute));
        Assert.Same(Game.Gui.soundOn, icon.sprite);
    }

    [Fact]
    public void PauseStopsTimeAndShowsAnInterstitialOnlyWhenAllowed()
    {
        Game.Start();
        // The first pause shows one interstitial; once canShowInterstitial is false, another pause
        // leaves the count at 1.
        Game.Taps("GUI.OnPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Gui.PlayButton.activeSelf);
        Assert.False(Game.Gui.PauseButton.activeSelf);
        Assert.Equal(1, AdsHelper.Instance.interstitialsShown);
        Game.Taps("GUI.OnPausePlay");
        Assert.Equal(1, Time.timeScale);

        DB.Instance.canShowInterstitial = false;
        Game.Taps("GUI.OnPause", "GUI.OnPausePlay");
        Assert.Equal(1, AdsHelper.Instance.interstitialsShown);
    }

    [Theory]
    [InlineData("GUI.retryBtn")]
    [InlineData("GUI.backBtn")]
    [InlineData("GUI.backGameOverStoreBtn")]
    public void RetryAndBackReloadTheLevelAndKeepTheDB(string tap)
    {
        Game.Start();
        GUI before = Game.Gui;
        DB db = DB.Instance;
        Game.Taps(tap);
        Assert.NotSame(before, Game.Gui);
        Assert.Same(db, DB.Instance);
        Assert.Equal(tap == "GUI.retryBtn", DB.Instance.isContinued);
    }

    [Fact]
    public void ProgressSurvivesAFreshStart()
    {
        Game.Start();
        string data = Application.persistentDataPath;
        DB.Instance.TotalCoins = 300;
        // Sound off, a start tap plus one climb (best 1), then buying Bird2 (300 - 250 = 50) and
        // selecting it; the second Game.Start reuses the same folder, so all of it must load back.
        Game.Taps("GUI.soundBtn", "GUI.taptoStartBtn", "GUI.taptoStartBtn", "GUI.birdsBtn", "GUI.buyBird Bird2", "GUI.buyBird Bird2");

        Game.Start(data);
        Assert.Equal(50, DB.Instance.TotalCoins);
        Assert.Equal(1, DB.Instance.BestScore);
        // Index 0 is already owned, as the first bird starts unlocked.
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 0 }, DB.Instance.birdbought);
        Assert.Equal(1, DB.Instance.BirdCount);
        Assert.False(DB.Instance.isSoundOn);
        Assert.Equal("Bird2(Clone)", Player.name);
    }
}
