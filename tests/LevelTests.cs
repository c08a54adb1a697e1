using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Reads the world position of the object that Find returns for this name.
    /// </summary>
    static Vector3 Position(string name) => Find(name).transform.position;

    [Fact]
    public void FirstTapHidesTheHintsAndBringsTheFirstRow()
    {
        StartLevel();
        // Each assertion compares the whole trigger list, so the first tap must fire exactly this
        // one trigger on each animator and nothing else.
        Assert.Equal(new[] { "TopWallActive" }, Triggers("TopWall"));
        Assert.Equal(new[] { "pauseAnimPlay" }, Triggers("Pause"));
        Assert.Equal(new[] { "textAnimStart" }, Triggers("TextAnim"));
        Assert.Equal(new[] { "ArrowHide" }, Triggers("Arrow"));
        Assert.Equal(new[] { "MsgHide" }, Triggers("Msg"));
        Assert.Equal(new[] { "handHide" }, Triggers("Hand"));
        // The first row brings in a container, at least one box and a ball picker.
        Assert.True(Shown("boxcontainer(Clone)") && Shown("Box(Clone)") && Shown("Picker(Clone)"));
        Assert.Equal("1", Get<Text>("Score").text);
    }

    [Fact]
    public void WallsFitTheScreen()
    {
        // Only the menu click and the scene load happen here, with no tap, so the walls are
        // checked before any row comes in.
        Do("click StartGameController gameStart", "wait 0.1");
        // A 720 x 1280 screen with an orthographic size of 5 is 5.625 wide and 10 high.
        Near(new Vector3(-3.2425f, 0), Position("LeftWall"));
        Near(new Vector3(3.2425f, 0), Position("RightWall"));
        Near(new Vector3(0, 4.65f, -1), Position("TopWall"));
        Near(new Vector3(-3.3125f, 4.25f), Position("LeftWallTop"));
    }

    [Fact]
    public void DragAimsAndReleaseShoots()
    {
        StartLevel();
        // The drag runs from (360, 600) to (300, 300), a vector of (-60, -300), and the aim points
        // the other way: (60, 300) / 305.94 = (0.196, 0.981).
        Do("down 360 600", "drag 300 300");
        Near(new Vector3(0.196f, 0.981f), Find("Aim").transform.up);
        Do("up 300 300");
        Assert.False(Shown("Aim"));
        Near(new Vector3(1.765f, 8.870f), Get<Rigidbody2D>("Ball").velocity);
        Assert.Equal("x1", Get<TextMesh>("BallCountText").text);
        // 0.2 s after release the count label is gone and no balls are left to launch.
        Do("wait 0.2");
        Assert.False(Shown("BallCountText"));
        Assert.Equal(0, BallController.instance.ballCount);
    }

    [Fact]
    public void DragTooShortShootsNothing()
    {
        StartLevel();
        // A one-pixel drag is too short to shoot, so the aim never shows, the ball stays still and
        // its count label remains.
        Do("down 360 600", "drag 360 599", "up 360 599");
        Assert.False(Shown("Aim"));
        Near(Vector3.zero, Get<Rigidbody2D>("Ball").velocity);
        Assert.True(Shown("BallCountText"));
    }

    [Fact]
    public void HitsLowerTheNumberAndColourThenTheBoxBursts()
    {
        StartLevel();
        GameObject box = Find("Box(Clone)");
        TextMesh number = box.GetComponentInChildren<TextMesh>();
        // Counts down from one below the box's starting number, and each hit must lower the text
        // by one and set the colour to that number's entry in Constant.myColoresList.
        for (int n = int.Parse(number.text) - 1; n > 0; n--)
        {
            Do("hit Ball #" + box.id);
            Assert.Equal(n.ToString(), number.text);
            Assert.Equal((Color32)box.GetComponent<SpriteRenderer>().color, Constant.myColoresList[n]);
        }
        // The hit at number 1 removes the box, shows burst particles and plays the first
        // AudioSource on GameController, and the particles are gone 1.6 s later.
        Do("hit Ball #" + box.id);
        Assert.True(box == null);
        Assert.True(Shown("BoxParticles(Clone)"));
        Assert.True(Get<GameController>("GameController").GetComponents<AudioSource>()[0].isPlaying);
        Do("wait 1.6");
        Assert.False(Shown("BoxParticles(Clone)"));
    }

    [Fact]
    public void NoHitSoundWithMusicOff()
    {
        // One MusicHandle click on the menu turns the music pref to 0, as MenuTests checks, so a
        // box hit then plays no AudioSource.
        Do("click StartGameController MusicHandle");
        StartLevel();
        Do("hit Ball Box(Clone)");
        Assert.DoesNotContain(Find("GameController").GetComponents<AudioSource>(), a => a.isPlaying);
    }

    [Fact]
    public void NumbersAbove156TakeTheLastColour()
    {
        StartLevel();
        BoxScript box = Get<BoxScript>("Box(Clone)");
        // 300 is past the last colour index, 156, so the box keeps that last entry.
        box.setHealth(300);
        Assert.Equal((Color32)box.GetComponent<SpriteRenderer>().color, Constant.myColoresList[156]);
    }

    [Fact]
    public void PickerAddsABallThatJoins()
    {
        StartLevel();
        Shoot();
        // Entering the picker removes it and shows green particles in its place.
        Do("enter Ball Picker(Clone)");
        Assert.False(Shown("Picker(Clone)"));
        Assert.True(Shown("GreenParticles(Clone)"));
        // The first ball lands at (1, -4.2), and the added ball rests on the ground; after 2 s it
        // has become a second Ball(Clone) at that landing spot, bringing the count to 2.
        Do("put Ball 1 -4.2", "hit Ball Ground", "stay BallNew(Clone) Ground", "wait 2");
        Assert.False(Shown("GreenParticles(Clone)") || Shown("BallNew(Clone)"));
        Near(new Vector3(1, -4.2f), Position("Ball(Clone)"));
        Assert.Equal(2, GameController.instance.totalNumberOfBallInScreen);
        Assert.Equal("x2", Get<TextMesh>("BallCountText").text);
    }

    [Fact]
    public void AllBallsDownEndsTheTurn()
    {
        StartLevel();
        // rowY is read before the turn so that the step down can be measured.
        float rowY = Position("BoxGenerator").y;
        Shoot();
        Do("put Ball 1 -4.2", "hit Ball Ground", "wait 1");
        // The generator steps down one seventh of 5.425, about 0.775, and a second container
        // arrives.
        Assert.Equal(rowY - 5.425f / 7, Position("BoxGenerator").y, 3);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("boxcontainer").Length);
        // Each box of the new row, above the first row that stepped down to 2.25, takes its own roll: 2 or 4.
        foreach (GameObject box in Host.Live.Where(o => o.name == "Box(Clone)" && o.transform.position.y > 3))
            Assert.Contains(box.GetComponentInChildren<TextMesh>().text, new[] { "2", "4" });
        // The count label moves to (0.84, -3.97), near where the ball landed.
        Near(new Vector3(0.84f, -3.97f), Position("BallCountText"));
        Assert.Equal("2", Get<Text>("Score").text);
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.HIGHSCORE));
        Do("click GameController LeaderBoardHandle");
        Assert.Equal(1, Printed("Leaderboard: YOUR_LEADERBOARD_ID 2"));
    }

    [Fact]
    public void FastForwardDoublesToX16AndResetsAtTurnEnd()
    {
        StartLevel();
        Shoot();
        Do("hit Ball Box(Clone)");
        // The fast-play button is enabled once a shot ball hits a box.
        Assert.True(Get<Image>("FastPlay").enabled);
        // Each click doubles the time scale, and at 16 a further click leaves it at 16.
        foreach (float speed in new[] { 2f, 4, 8, 16, 16 })
        {
            Do("click FastPlay IncreaseGamePlay");
            Assert.Equal(speed, Time.timeScale);
        }
        Assert.Equal("x16", Get<Text>("FastPlay").text);
        // The ball reaching the ground ends the turn, which resets the scale to 1, so the next
        // click gives 2 again.
        Do("hit Ball Ground", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Do("click FastPlay IncreaseGamePlay");
        Assert.Equal(2, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartReloadAndHome()
    {
        StartLevel();
        // Pausing shows the panel and sets the time scale to 0, so a shot made while paused gives
        // the ball no velocity.
        Do("click GameController PauseGame");
        Assert.True(Shown("PausedPanel"));
        Shoot();
        Near(Vector3.zero, Get<Rigidbody2D>("Ball").velocity);
        Assert.Equal(0, Time.timeScale);
        Do("click GameController ResumeGame");
        Assert.False(Shown("PausedPanel"));
        Assert.Equal(1, Time.timeScale);
        // RestartGame hides the panel, ReloadGame reloads lvl with the score back at 0, and Home
        // from a pause goes to Intro with the time scale back at 1.
        Do("click GameController PauseGame", "click GameController RestartGame");
        Assert.False(Shown("PausedPanel"));
        Do("click GameController ReloadGame", "wait 0.1");
        Assert.Equal("lvl", Host.scene);
        Assert.Equal("0", Get<Text>("Score").text);
        Do("click GameController PauseGame", "click GameController Home", "wait 0.1");
        Assert.Equal("Intro", Host.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BoxAtTheBottomEndsTheGameAndOffersContinueOnce()
    {
        StartLevel();
        // A box entering the bottom checker ends the game: the panel shows with Continue, and the
        // row container is removed.
        Do("enter Box(Clone) BoxCollisionChecker");
        Assert.True(Shown("GameOverPanel") && Shown("Continue"));
        Assert.False(Shown("boxcontainer(Clone)"));
        // The end buttons come in stages: Like is shown by 0.15 s, while Reload and Leader are
        // not, and by 0.45 s both have fired their On triggers.
        Do("wait 0.15");
        Assert.True(Shown("LikeButton"));
        Assert.False(Shown("ReloadButton") || Shown("LeaderButton"));
        Do("wait 0.3");
        Assert.Equal(new[] { "ReloadOn" }, Triggers("ReloadButton"));
        Assert.Equal(new[] { "LeaderOn" }, Triggers("LeaderButton"));
        // After a finished ad has continued the game, a second game over shows the panel without
        // Continue, so the offer is made once.
        Do("click GameController ADClick", "ad finished", "enter Box BoxCollisionChecker");
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("Continue"));
    }

    [Fact]
    public void FinishedAdContinues()
    {
        StartLevel();
        Do("enter Box(Clone) BoxCollisionChecker", "click GameController ADClick");
        Assert.Equal(1, Printed("Ad shown: rewardedVideo"));
        Do("ad finished");
        Assert.False(Shown("GameOverPanel"));
        Assert.False(GameController.instance.adBtn.enabled);
        Assert.Equal("lvl", Host.scene);
    }

    [Theory]
    [InlineData("skipped")]
    [InlineData("failed")]
    public void SkippedOrFailedAdGoesHome(string result)
    {
        StartLevel();
        // A skipped or failed ad sends the player to Intro instead of continuing.
        Do("enter Box(Clone) BoxCollisionChecker", "click GameController ADClick", "ad " + result);
        Assert.Equal("Intro", Host.scene);
    }

    [Fact]
    public void ContinueBarEmptiesAndReturnsToTheMenu()
    {
        StartLevel();
        Do("enter Box(Clone) BoxCollisionChecker", "wait 5");
        // After 5 s the bar is half empty, so it runs for about 10 s, and by 10.5 s in all it has
        // emptied and Intro is loaded.
        Assert.Equal(0.5f, Get<Image>("EndTimer").fillAmount, 1);
        Do("wait 5.5");
        Assert.Equal("Intro", Host.scene);
    }

    [Fact]
    public void SpaceCountsTheCounterDown()
    {
        Do("click StartGameController gameStart", "key space", "key space");
        Assert.Equal("8", Get<TextMesh>("Counter").text);
    }

    [Fact]
    public void TextMessageFadesOutOnce()
    {
        Do("click StartGameController gameStart", "wait 1");
        Assert.Equal(1, Get<TextMesh>("TextMessage").color.a);
        // The message is fully opaque after 1 s and fully faded 2.2 s after hideTextMessage.
        Do("click TextMessage hideTextMessage", "wait 2.2");
        Assert.Equal(0, Get<TextMesh>("TextMessage").color.a);
    }

    [Fact]
    public void BallDirectionChangerCountsBalTriggers()
    {
        // Entries by the objects named Bal and Ball into the changer leave its counter at 4.
        Do("click StartGameController gameStart", "enter Bal BallDirectionChanger", "enter Ball BallDirectionChanger");
        Assert.Equal(4, Get<BallDirectionChanger>("BallDirectionChanger").counter);
    }
}
