using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void BestScoreIsShownOnTheMenu()
    {
        // The first row gives a score of 1, and after Home the menu's HighScore text shows it.
        StartLevel();
        Do("click GameController Home", "wait 0.1");
        Assert.Equal("1", Get<Text>("HighScore").text);
    }

    [Fact]
    public void MusicButtonSwitchesMusicAndSprite()
    {
        // Each click flips the music pref between 0 and 1 and swaps the button sprite to match.
        Do("click StartGameController MusicHandle");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal("musicOff", Get<Image>("MusicButton").sprite.name);
        Do("click StartGameController MusicHandle");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("musicOn", Get<Image>("MusicButton").sprite.name);
    }

    [Fact]
    public void PlayLoadsTheLevel()
    {
        Do("click StartGameController gameStart", "wait 0.1");
        Assert.Equal("lvl", Host.scene);
        Assert.NotNull(Get<BallController>("Ball"));
    }

    [Fact]
    public void LeaderboardOpensFromMenuAndLevel()
    {
        Do("click StartGameController LeaderBoardHandle");
        Assert.Equal(1, Printed("Leaderboard:"));
        StartLevel();
        Do("click GameController LeaderBoardHandle");
        Assert.Equal(1, Printed("Leaderboard: YOUR_LEADERBOARD_ID 1"));
    }

    [Fact]
    public void ShareSendsTheStoreLinkFromMenuAndLevel()
    {
        // Each share builds an Android intent with the store link as EXTRA_TEXT and starts it on
        // the current activity, so menu and level together print each line twice.
        Do("click StartGameController shareApp");
        StartLevel();
        Do("click GameController shareApp");
        Assert.Equal(2, Printed("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=" + Constants.MYAPPPACKAGE + ")"));
        Assert.Equal(2, Printed("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)"));
    }

    [Fact]
    public void RateAndLikeOpenTheStorePage()
    {
        // Rate on the menu and Like in the level open the same market page, printed twice in all.
        Do("click StartGameController rateApp");
        StartLevel();
        Do("click GameController Like");
        Assert.Equal(2, Printed("OpenURL market://details?id=" + Constants.MYAPPPACKAGE));
    }

    [Fact]
    public void AdsManagerShowsEachPlacement()
    {
        // Full-page, rewarded and banner ads use the video, rewardedVideo and banner placements,
        // each shown once.
        Do("click ForeverRunning ShowFullPageAd", "click ForeverRunning ShowRewardedAd", "click ForeverRunning ShowBannerAd");
        Assert.Equal(1, Printed("Ad shown: video"));
        Assert.Equal(1, Printed("Ad shown: rewardedVideo"));
        Assert.Equal(1, Printed("Banner shown: banner"));
    }

    [Fact]
    public void OnlyTheFirstForeverRunningIsKept()
    {
        // ForeverRunning outlives scene loads: moving to the level and loading Intro again keep
        // the first object and leave only one live, and Play resets ForeverRunning.onceLoaded so
        // each test starts afresh.
        GameObject first = Find("ForeverRunning");
        Do("click StartGameController gameStart", "wait 0.1");
        Assert.Same(first, Find("ForeverRunning"));
        Do("load Intro", "wait 0.1");
        Assert.Single(Host.Live, o => o.name == "ForeverRunning");
        Assert.Same(first, Find("ForeverRunning"));
    }

    [Fact]
    public void HideAnimationsFire()
    {
        Do("click MainLogo mainLogoHide", "click HideAnimation hideAnimation", "click HideAnimation2 hideAnimation2");
        Assert.Equal(new[] { "mainLogoHide" }, Triggers("MainLogo"));
        Assert.Equal(new[] { "AnimHide" }, Triggers("HideAnimation"));
        Assert.Equal(new[] { "HideAnim2" }, Triggers("HideAnimation2"));
    }

    [Fact]
    public void Benchmark03SpawnsItsLabels()
    {
        Do("load Benchmark03", "wait 0.1");
        // With the default spawn type, the scene makes 12 TextMeshPro labels reading @.
        Assert.Equal(12, Host.Live.Count(o => o.GetComponent<TextMeshPro>() is TextMeshPro t && t.text == "@"));
        Do("load Benchmark03");
        // SpawnType is set after the reload but before the wait, so the labels made during the
        // wait are TextMesh ones drawn with TheFont's material.
        Get<Benchmark03>("Benchmark03").SpawnType = 1;
        Do("wait 0.1");
        Material font = Get<Benchmark03>("Benchmark03").TheFont.material;
        Assert.Equal(12, Host.Live.Count(o => o.GetComponent<TextMesh>() is TextMesh t && t.text == "@" && o.GetComponent<Renderer>().sharedMaterial == font));
    }
}
