// Drives the game through the player's own scene builders and commands, from a fresh engine with
// empty PlayerPrefs in memory for each test.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new instance, so the constructor restarts the game before every test; these
/// tests share static engine state such as the active scene and PlayerPrefs, which is why parallel
/// test runs are disabled for the assembly.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Program.Start(null);
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// Commands run strictly in the given order, so a sequence such as click then wait behaves like
    /// the player doing those things one after another.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// Throws a NullReferenceException when no active object has this name or it carries no Text
    /// component, so a missing label fails the test rather than returning null.
    /// </summary>
    static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static void ToMenu()
    {
        // The 6.1-second wait passes the splash's six-second mark, which the first test pins
        // between 5.9 and 6.1 seconds.
        Play("wait 6.1", "gui Start", "wait 0.1");
    }

    static void ToLevel(int level)
    {
        ToMenu();
        // Unlocking first makes LevelSelected open the level instead of trying to buy it; the
        // 3.5-second wait clears the loading screen, which the open-level test shows is still up
        // at 2.9 seconds and gone by 3.2.
        PlayerPrefs.SetInt("level" + level + "Locked", 0);
        Play("click PlayPressed", "click LevelSelected " + level, "wait 3.5");
    }

    [Fact]
    public void FirstLaunchSeedsProgressAndLeavesTheSplashAfterSixSeconds()
    {
        Play("wait 5.9");
        Assert.Equal("Splash", Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("playerGems"));
        for (int level = 1; level <= 20; level++)
        {
            // Only level 1 starts unlocked (0); levels 2 to 20 start locked (1).
            Assert.Equal(level == 1 ? 0 : 1, PlayerPrefs.GetInt("level" + level + "Locked"));
            // Prices come in two tiers: 40 for levels 1 to 10 and 80 for levels 11 to 20.
            Assert.Equal(level <= 10 ? 40 : 80, PlayerPrefs.GetInt("level" + level + "Price"));
        }
        Play("wait 0.2");
        Assert.Equal("LoadingMenu", Scene);
    }

    [Fact]
    public void ASecondStartKeepsWhatThePlayerChanged()
    {
        // A temporary file backs PlayerPrefs here, so the second Start reads what the first
        // session wrote.
        string file = Path.GetTempFileName();
        Program.Start(file);
        ToMenu();
        Play("click _freeBucksClicked");
        // After the restart the seeded 10 gems plus the 10-gem reward must still read 20, so
        // seeding on a later launch does not overwrite saved values.
        Program.Start(file);
        Play("wait 0.1");
        // The file is deleted before the assert, so a failing assert does not leave it behind.
        File.Delete(file);
        Assert.Equal(20, PlayerPrefs.GetInt("playerGems"));
    }

    [Fact]
    public void LoadingMenuStartOpensTheMainMenuWithTheGemCount()
    {
        Play("wait 6.1", "gui Start", "show");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal("10", TextOf("CurrentGems"));
    }

    [Fact]
    public void LevelSelectShowsThreeLevelsAPageWithTheirPadlocksAndPrices()
    {
        ToMenu();
        // A non-default price shows that the padlock label is read from PlayerPrefs rather than
        // fixed.
        PlayerPrefs.SetInt("level2Price", 55);
        Play("click PlayPressed");
        MainMenuUIManager menu = Object.FindObjectOfType<MainMenuUIManager>();
        Assert.Equal(new[] { "01", "02", "03" }, menu.levelGameObjects.Where(level => level.activeSelf).Select(level => level.GetComponent<Text>().text));
        Assert.False(menu.locks[0].activeSelf);
        Assert.True(menu.locks[1].activeSelf);
        Assert.Equal("55", menu.locks[1].GetComponentInChildren<Text>().text);
        Assert.False(menu.previousArrow.activeSelf);
        // Twenty levels at three a page give seven pages (1-3 up to 19-21), so six forward clicks
        // reach the last page, which holds only levels 19 and 20.
        Play("click ForwardArrowPressed", "click ForwardArrowPressed", "click ForwardArrowPressed", "click ForwardArrowPressed", "click ForwardArrowPressed", "click ForwardArrowPressed");
        Assert.Equal(new[] { "19", "20" }, menu.levelGameObjects.Where(level => level.activeSelf).Select(level => level.GetComponent<Text>().text));
        Assert.False(menu.forwardArrow.activeSelf);
        Assert.True(menu.previousArrow.activeSelf);
    }

    [Fact]
    public void BuyingALevelWithEnoughGemsTakesThePriceAndThePadlock()
    {
        ToMenu();
        // 50 gems less the level-2 price of 40 leaves the 10 asserted below.
        PlayerPrefs.SetInt("playerGems", 50);
        Play("click PlayPressed", "click LevelSelected 2");
        Assert.Equal(10, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(0, PlayerPrefs.GetInt("level2Locked"));
        Assert.False(Object.FindObjectOfType<MainMenuUIManager>().locks[1].activeSelf);
        Assert.Equal("bucksSpent", GameObject.Find("SoundManager").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void BuyingALevelWithTooFewGemsSaysSorryAndChangesNothing()
    {
        ToMenu();
        // The seeded 10 gems are below the level-2 price of 40, so the purchase is refused.
        Play("click PlayPressed", "click LevelSelected 2");
        Assert.Equal("Sorry", TextOf("Heading"));
        Assert.Equal(10, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2Locked"));
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void AnOpenLevelLeadsThroughLoadingToThatLevel()
    {
        ToMenu();
        PlayerPrefs.SetInt("level3Locked", 0);
        // Splitting the wait into 2.9 and 0.3 seconds checks both sides of the loading screen's
        // end.
        Play("click PlayPressed", "click LevelSelected 3", "wait 2.9");
        Assert.Equal("Loading", Scene);
        Play("wait 0.3");
        Assert.Equal("MainGame", Scene);
        Assert.Null(GameObject.Find("Level_1"));
        Assert.NotNull(GameObject.Find("Level_3"));
        Transform ball = GameObject.Find("Sphere").transform;
        Assert.Equal(GameObject.Find("SpawnPoint").transform.position, ball.position);
        // yAngles is indexed from zero, so level 3 reads its start angle from index 2.
        Assert.Equal(Object.FindObjectOfType<GameLogic>().yAngles[2], ball.localEulerAngles.y);
        Assert.Equal("0/3", TextOf("GemText"));
    }

    [Fact]
    public void EveryGemThenTheCheckpointCompletesTheLevelAndOpensTheNext()
    {
        ToLevel(1);
        // Reaching the checkpoint with no gems collected does not end the level; 2.5 seconds later
        // the game is still running.
        Play("trigger Checkpoint", "wait 2.5");
        Assert.Equal("MainGame", Scene);
        Play("trigger Gem1");
        Assert.Null(GameObject.Find("Gem1"));
        Assert.Equal("1/3", TextOf("GemText"));
        // With all three gems the checkpoint leads to LevelCompleted within 2.1 seconds.
        Play("trigger Gem2", "trigger Gem3", "trigger Checkpoint", "wait 2.1");
        Assert.Equal("LevelCompleted", Scene);
        Assert.Equal("3", TextOf("EarnedGems"));
        // The seeded 10 gems plus the 3 earned gives 13, and the next level is unlocked as part of
        // completing this one.
        Assert.Equal(13, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(0, PlayerPrefs.GetInt("level2Locked"));
        Play("click nextMissionClicked", "wait 3.5");
        Assert.NotNull(GameObject.Find("Level_2"));
    }

    [Fact]
    public void NextMissionAfterTheLastLevelStaysAtTwenty()
    {
        ToLevel(20);
        // Completing the last level and choosing next mission must not move levelSelected past 20.
        Play("trigger Gem1", "trigger Gem2", "trigger Gem3", "trigger Checkpoint", "wait 2.1", "click nextMissionClicked");
        Assert.Equal(20, PlayerPrefs.GetInt("levelSelected"));
    }

    [Fact]
    public void FallingAfterAGemWithFiveGemsOffersARevive()
    {
        ToLevel(1);
        // Collecting a gem and then hitting the terrain brings up the revive offer when the player
        // holds at least 5 gems.
        Play("trigger Gem2", "collide Terrain");
        Assert.NotNull(GameObject.Find("RevivePopUp"));
        Play("click PopUpYesPressed", "wait 2.5");
        Assert.Equal("MainGame", Scene);
        // Accepting the revive costs 5 of the seeded 10 gems.
        Assert.Equal(5, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal(new Vector3(2, 0.5f, 8), GameObject.Find("Sphere").transform.position);
    }

    [Theory]
    [InlineData(10, "trigger Gem1", "click PopUpNoPressed")]
    [InlineData(4, "trigger Gem1", "wait 0")]
    [InlineData(10, "wait 0", "wait 0")]
    public void FallingWithNoReviveFailsTheLevel(int gems, string before, string after)
    {
        ToLevel(1);
        PlayerPrefs.SetInt("playerGems", gems);
        Play(before, "collide Terrain", after, "wait 2.1");
        Assert.Equal("LevelFailed", Scene);
    }

    [Fact]
    public void EscapePausesTimeAndResumeStartsIt()
    {
        ToLevel(1);
        Play("key Escape");
        // Pausing stops game time by setting the time scale to zero.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseCanvas"));
        Play("click resumeClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseCanvas"));
    }

    [Theory]
    [InlineData("replayClicked", "Loading")]
    [InlineData("mainMenuClicked", "MainMenu")]
    public void LeavingThePauseMenuStartsTime(string button, string scene)
    {
        ToLevel(1);
        Play("click pauseClicked", "click " + button);
        // Time must be running again even though the button leaves the level for another scene.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(scene, Scene);
    }

    [Theory]
    [InlineData("Forward", 0, 2)]
    [InlineData("Backward", 0, -2)]
    [InlineData("Right", 2, 0)]
    [InlineData("Left", -2, 0)]
    public void HoldingAMoveButtonRollsTheBallThatWay(string button, float x, float z)
    {
        // Level 1 faces y angle 0, so forward is +z and right is +x.
        ToLevel(1);
        GameObject ball = GameObject.Find("Sphere");
        Vector3 start = ball.transform.position;
        // The button is held for 0.98 seconds before release, and both the distance moved and the
        // velocity are measured at that point.
        Play("click OnPointerDown" + button, "wait 0.98", "click OnPointerUp" + button);
        Vector3 moved = ball.transform.position - start;
        Vector3 velocity = ball.GetComponent<Rigidbody>().velocity;
        // Rounding to three decimals absorbs small floating-point error, so a displacement of
        // exactly 2 units along one axis compares equal.
        Assert.Equal(new[] { x, 0, z }, new[] { moved.x, moved.y, moved.z }.Select(value => (float)System.Math.Round(value, 3)));
        Assert.Equal(new[] { x, 0, z }, new[] { velocity.x, velocity.y, velocity.z }.Select(value => (float)System.Math.Round(value, 3)));
    }

    [Fact]
    public void JumpWorksOnlyWhileTheBallTouchesSomething()
    {
        ToLevel(1);
        Rigidbody ball = GameObject.Find("Sphere").GetComponent<Rigidbody>();
        // Leaving the ground before pressing jump leaves nothing in contact, so the press must not
        // change the velocity.
        Play("collide Ground", "leave Ground", "click JumpButtonPressed");
        Assert.Equal(Vector3.zero, ball.velocity);
        Play("collide Ground", "click JumpButtonPressed");
        // A jump while touching the ground sets an upward velocity of 5.5 and nothing sideways.
        Assert.Equal(new Vector3(0, 5.5f, 0), ball.velocity);
    }

    [Theory]
    [InlineData(540, 30)]
    [InlineData(300, 0)]
    [InlineData(800, 0)]
    public void ASwipeTurnsTheBallOnlyInTheMiddleBand(int x, float turned)
    {
        ToLevel(1);
        // A drag at x 540 turns the ball 30 degrees, while drags at x 300 and x 800 fall outside
        // the middle band and leave the angle at 0.
        Play("drag " + x + " 30");
        Assert.Equal(turned, GameObject.Find("Sphere").transform.localEulerAngles.y);
    }

    [Fact]
    public void AReadyRewardVideoGivesTenGems()
    {
        ToMenu();
        Play("click _freeBucksClicked");
        Assert.Equal(20, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal("Congratulations", TextOf("Heading"));
    }

    [Fact]
    public void WithNoVideoReadyFreeGemsSaysSorry()
    {
        ToMenu();
        // The flag is cleared before the click so the menu takes the no-video branch.
        Object.FindObjectOfType<AdsInappManager>().rewardedVideoReady = false;
        Play("click _freeBucksClicked");
        Assert.Equal(10, PlayerPrefs.GetInt("playerGems"));
        Assert.Equal("Sorry!", TextOf("Heading"));
    }

    [Fact]
    public void EscapeOnTheMainMenuAsksBeforeQuitting()
    {
        ToMenu();
        Play("key Escape");
        Assert.Equal("Alert", TextOf("Heading"));
        Play("click quitGame");
        // Confirming the quit stops the application, which Application.isPlaying reports as false.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void EscapeOnLevelSelectGoesBackToTheMainMenu()
    {
        ToMenu();
        Play("click PlayPressed", "key Escape");
        Assert.NotNull(GameObject.Find("MainMenuPanel"));
        Assert.Null(GameObject.Find("SelectLevelPanel"));
        Assert.Null(GameObject.Find("PopUpCanvas"));
    }

    [Theory]
    [InlineData(true, "replayClicked", "MainGame")]
    [InlineData(true, "mainMenuClicked", "MainMenu")]
    [InlineData(false, "replayClicked", "MainGame")]
    [InlineData(false, "mainMenuClicked", "MainMenu")]
    public void EndScreenButtonsReplayTheLevelOrReturnToTheMenu(bool won, string button, string scene)
    {
        ToLevel(2);
        // A won run collects every gem and then reaches the checkpoint; a lost run only falls onto
        // the terrain.
        Play(won ? new[] { "trigger Gem1", "trigger Gem2", "trigger Gem3", "trigger Checkpoint" } : new[] { "collide Terrain" });
        Play("wait 2.1", "click " + button, "wait 3.5");
        Assert.Equal(scene, Scene);
        // The level object exists only when the button returns to MainGame.
        Assert.Equal(scene == "MainGame", GameObject.Find("Level_2") != null);
    }

    [Fact]
    public void OneMusicPlayerIsQuieterInALevelOnly()
    {
        ToLevel(1);
        AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        // Music plays at 0.3 volume during a level and goes back to full volume on the LevelFailed
        // screen.
        Assert.Equal(0.3f, music.volume);
        Play("collide Terrain", "wait 2.1");
        Assert.Equal(1, music.volume);
        Play("click mainMenuClicked", "wait 0.1");
        // Returning to the menu must not add a second music player, and the existing one keeps
        // playing.
        Assert.Single(Object.FindObjectsOfType<MusicManager>());
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void MusicPausesResumesAndChangesSongs()
    {
        ToMenu();
        AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        Play("click pauseMusic", "wait 1");
        Assert.False(music.isPlaying);
        Play("click resumeMusic");
        Assert.True(music.isPlaying);
        // Two changes move from Song1 to Song3, and a third wraps back to Song1.
        Play("click changeMusic", "click changeMusic");
        Assert.Equal("Song3", music.clip.name);
        Play("click changeMusic");
        Assert.Equal("Song1", music.clip.name);
        // After 96 seconds of play the next song, Song2, is playing without any click.
        Play("wait 96");
        Assert.Equal("Song2", music.clip.name);
    }
}
