/*
 * Drives the game's scripts through the example's command runner and checks what the scenes show
 * after given amounts of simulated time. Each test loads a scene with Play, which rebuilds all
 * objects and drops running coroutines, then issues further commands with Do and reads object
 * state through Program.Find. PlayerPrefs lives in a file in the working folder and is never
 * reset, so a test sets the keys it relies on before loading. Time.time keeps counting across
 * loads.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Loads the scene with the example's builder, then runs the commands; returns what they printed
    static string Play(string scene, params string[] commands)
    {
        Program.Start(scene);
        return Do(commands);
    }

    static string Do(params string[] commands)
    {
        var output = new StringWriter();
        // Output stays redirected after this returns; each call starts a fresh writer, so the text
        // holds only these commands' output.
        Console.SetOut(output);
        foreach (var command in commands)
            Program.Run(command);
        return output.ToString();
    }

    /// <summary>
    /// Both throw when no object has that name, since Program.Find then gives null.
    /// </summary>
    static bool Shown(string name) => Program.Find(name).activeInHierarchy;
    static T Get<T>(string name) => Program.Find(name).GetComponent<T>();

    static void ToLevelSelection()
    {
        // 25 seconds is past the 24 by which the first test finds the main menu shown; level
        // selection is then opened and given 8 seconds.
        Play("MainMenu", "wait 25", "call SceneManager LevelSelection", "wait 8");
    }

    [Fact]
    public void MenuStartsWithSplashThenLoadingThenMainMenu()
    {
        Play("MainMenu", "wait 1");
        Assert.True(Shown("Splash"));
        Assert.False(Shown("Loading"));
        Do("wait 10.5");
        Assert.True(Shown("Splash"));
        // Fading changes alpha by 1/60 per frame with its default length, so 0.4 to 0.6 lies 24 to
        // 36 frames of fading from either end.
        Assert.InRange(Get<CanvasGroup>("Fading").alpha, 0.4f, 0.6f);
        Do("wait 1.5");
        Assert.True(Shown("Loading"));
        Assert.False(Shown("Splash"));
        var output = Do("wait 11");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Loading"));
        Assert.Contains("Ad: banner 8", output);
    }

    [Fact]
    public void LevelSelectionEnablesUnlockedLevels()
    {
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        // Level3 is set to 0 because the file may hold a 1 from another test or run; Level1 has no
        // key set here and is still expected to be enabled.
        PlayerPrefs.SetInt("UnlockLevel3", 0);
        ToLevelSelection();
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainMenu"));
        Assert.True(Get<Button>("Level1").interactable);
        Assert.True(Get<Button>("Level2").interactable);
        Assert.False(Get<Button>("Level3").interactable);
    }

    [Fact]
    public void LevelSelectionGoesBackToMainMenu()
    {
        ToLevelSelection();
        Do("call LevelSelection MainMenu", "wait 1.5");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("LevelSelection"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var output = Play("MainMenu", "call SceneManager PrivacyPolicy", "call SceneManager MoreApp", "call SceneManager RateUs");
        Assert.Contains("Opening http://studio.example/privacy.html", output);
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", output);
        Assert.Contains("Opening market://details?id=com.example.prison.escape.survival", output);
    }

    [Fact]
    public void ChoosingALevelShowsPlayOrLocked()
    {
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        PlayerPrefs.SetInt("UnlockLevel5", 0);
        ToLevelSelection();
        Do("call LevelSelection touch 2");
        Assert.True(Shown("PlayButton"));
        Assert.False(Shown("Locked"));
        Do("call LevelSelection touch 5");
        Assert.False(Shown("PlayButton"));
        Assert.True(Shown("Locked"));
    }

    [Fact]
    public void PlayingLoadsTheLevel()
    {
        PlayerPrefs.SetInt("UnlockLevel3", 1);
        // Program.Find reaches the inactive LevelSelection object, so no menu wait is needed; the
        // requested scene loads at the end of the first frame.
        Play("MainMenu", "call LevelSelection touch 3", "call LevelSelection Play", "wait 0.1");
        Assert.Equal("level3", SceneManager.GetActiveScene().name);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, Get<GameManager>("GameManager").level);
    }

    [Fact]
    public void InstructionsAreTypedThenTheNextOneOnShowingAgain()
    {
        Play("level2", "wait 0.1");
        // After 6 frames only the first letter has been typed.
        Assert.Equal("A", Get<Text>("Message").text);
        Assert.False(Shown("Play"));
        Do("wait 13");
        Assert.Equal("As you got the map, Learn the Map by holding down the hand icon", Get<Text>("Message").text);
        Assert.True(Shown("Play"));
        // Hiding the panel stops the coroutines of the behaviours beneath it, and showing it again
        // sends them OnEnable, which starts the next instruction from its first letter.
        Do("call InstructionPanel SetActive false", "call InstructionPanel SetActive true", "wait 0.1");
        Assert.Equal("G", Get<Text>("Message").text);
        Assert.False(Shown("Play"));
    }

    [Fact]
    public void Instruction2ShowsAfterASecond()
    {
        Play("level1", "wait 0.1", "call GameManager Instruction_2 Find the key", "wait 0.5");
        Assert.False(Get<Image>("Instruction").enabled);
        // 30 plus 36 frames make 1.1 s, past the one second that 0.5 s had not reached.
        Do("wait 0.6");
        Assert.True(Get<Image>("Instruction").enabled);
        Assert.Equal("Find the key", Get<Text>("Text").text);
    }

    [Fact]
    public void KillsOpenTheExitAndUnlockTheNextLevel()
    {
        PlayerPrefs.SetInt("UnlockLevel4", 0);
        Play("level3", "wait 0.1", "call GameManager EnemyDie");
        Assert.False(Shown("ExitPoint"));
        Do("call GameManager EnemyDie");
        Assert.True(Shown("ExitPoint"));
        // Build index 3 plus 1 gives the key UnlockLevel4.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel4"));
    }

    [Theory]
    [InlineData(4, 2)]
    [InlineData(5, 2)]
    [InlineData(6, 3)]
    [InlineData(1, 0)]
    [InlineData(7, 0)]
    public void KillThresholds(int level, int kills)
    {
        Play("level" + level, "wait 0.1");
        for (int i = 1; i <= 4; i++)
        {
            Do("call GameManager EnemyDie");
            // For (6, 3) the exit is hidden after kills 1 and 2 and shown after 3 and 4; a count
            // of 0 means it never shows within four kills.
            Assert.Equal(kills > 0 && i >= kills, Shown("ExitPoint"));
        }
    }

    [Fact]
    public void PlayerDeathShowsGameOver()
    {
        Play("level2", "wait 0.1", "call GameManager PlayerDie");
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void DetectionPlaysTheAlarm()
    {
        Play("level2", "wait 0.1", "call GameManager DetectedByEnemy");
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
        Assert.False(Shown("GameOverPanel"));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(4, true)]
    [InlineData(3, false)]
    public void DetectionEndsTheGameOnlyInLevels1And4(int level, bool gameOver)
    {
        Play("level" + level, "wait 0.1", "call GameManager DetectedByEnemy");
        Assert.Equal(gameOver, Shown("GameOverPanel"));
    }

    [Fact]
    public void CollectingCountsPerTagAndOpensTheExit()
    {
        PlayerPrefs.SetInt("Rock", 3);
        // Rock1 gets the Player's collider, so ObjectPickup hands it to the GameManager; the wait
        // lets the removal take effect at the end of a frame before Find is checked.
        Play("level1", "wait 0.1", "enter Rock1 Player", "call GameManager CollectItem", "wait 0.1");
        Assert.Null(Program.Find("Rock1"));
        Assert.Equal(4, PlayerPrefs.GetInt("Rock"));
        Assert.True(Shown("ExitPoint"));
    }

    [Theory]
    [InlineData(7, 6)]
    [InlineData(3, 0)]
    public void ItemThresholds(int level, int items)
    {
        Play("level" + level, "wait 0.1");
        for (int i = 1; i <= 6; i++)
        {
            Do("enter Rock" + i + " Player", "call GameManager CollectItem");
            // For (7, 6) the exit shows only after the sixth rock; level 3 never shows it.
            Assert.Equal(items > 0 && i >= items, Shown("ExitPoint"));
        }
    }

    [Fact]
    public void HintZoneShowsItsTip()
    {
        // handler@weaponName has no tag of its own, but its root object is tagged Player.
        Play("level1", "wait 0.1", "enter Hints handler@weaponName");
        Assert.True(Shown("TipsPanel"));
        Assert.Equal("Hide from the guards' sight", Get<Text>("TipsText").text);
    }

    [Fact]
    public void InventoryZoneOpensTheInventory()
    {
        Play("level1", "wait 0.1", "enter Inventory Player");
        Assert.True(Shown("InventoryPanel"));
    }

    [Fact]
    public void ZonesIgnoreAnythingButThePlayer()
    {
        // Rock1 is touched only by the Enemy and Rock2 only by the Player, so CollectItem is
        // expected to remove Rock2 alone.
        Play("level1", "wait 0.1", "enter Hints Enemy", "enter Inventory Enemy", "enter Rock2 Player", "enter Rock1 Enemy");
        Do("call GameManager CollectItem", "wait 0.1");
        Assert.False(Shown("TipsPanel"));
        Assert.False(Shown("InventoryPanel"));
        Assert.Null(Program.Find("Rock2"));
        Assert.NotNull(Program.Find("Rock1"));
    }

    [Fact]
    public void SwordAtTheGateOpensTheExit()
    {
        Play("level8", "wait 0.1", "enter Gate handler@weaponName");
        Assert.True(Get<GameManager>("GameManager").Level8IsEnded);
        Assert.True(Shown("ExitPoint"));
    }

    [Fact]
    public void GateWithoutTheSwordStaysShut()
    {
        Play("level8", "wait 0.1");
        // Destroy only queues the Sword; the frames of the next wait remove it before the gate is
        // touched.
        UnityEngine.Object.Destroy(Program.Find("Sword"));
        Do("wait 0.1", "enter Gate handler@weaponName");
        Assert.False(Get<GameManager>("GameManager").Level8IsEnded);
        Assert.False(Shown("ExitPoint"));
    }

    [Fact]
    public void GoatWalksToItsPointAndCanBePickedUpOnceKilled()
    {
        Play("level1", "wait 13");
        Assert.True(Get<Animator>("Goat").GetBool("Move"));
        // This is PointA's position, printed with trailing zeros dropped.
        Assert.Equal("(0, 0, 10)", Get<NavMeshAgent>("Goat").destination.ToString());
        Do("enter Goat PointA");
        Assert.False(Get<Animator>("Goat").GetBool("Move"));
        Do("call Goat ReceiveDamage", "wait 0.1", "enter Goat Player", "call GameManager CollectItem", "wait 0.1");
        Assert.Null(Program.Find("Goat"));
    }

    [Fact]
    public void DeadGoatIgnoresItsPointsAndIsMadePickableOnce()
    {
        Play("level1", "wait 0.1", "call Goat ReceiveDamage", "call Goat ReceiveDamage", "wait 13", "enter Goat PointA");
        Assert.False(Get<Animator>("Goat").GetBool("Move"));
        Assert.True(Get<Animator>("Goat").GetBool("Dead"));
        // GetComponent gives null here, so the NavMeshAgent has been removed from the goat.
        Assert.Null(Get<NavMeshAgent>("Goat"));
        // The goat is a top-level object, so its line in the show output starts unindented; a
        // single ObjectPickup there means the two hits added only one.
        var goat = Array.Find(Do("show").Split('\n'), line => line.StartsWith("Goat:"));
        Assert.Single(Regex.Matches(goat, "ObjectPickup"));
    }

    [Fact]
    public void FpsCounterReadsAbout60()
    {
        Play("level1", "wait 2");
        // Two seconds of 1/60 s frames; the number after ": " in the FPS text must be within one
        // of 60.
        Assert.InRange(float.Parse(Get<Text>("FPS").text.Split(": ")[1]), 59f, 61f);
    }

    [Fact]
    public void SlashFacesTheEnemyInBladeRangeAndIsGoneAfterItsDelay()
    {
        Play("level1", "wait 0.1", "enter BladeRange Enemy", "call Slash SetActive true", "wait 0.1");
        Assert.Equal("(0.6, 0, 0.8)", Program.Find("Slash").transform.forward.ToString());
        Do("wait 1");
        // A further second makes 1.1 s since activation, past the one-second delay.
        Assert.Null(Program.Find("Slash"));
    }

    [Fact]
    public void LevelsBeyond8HaveNoMoreInstructions()
    {
        Play("level9", "wait 6");
        Assert.Equal("No more Levels are available", Get<Text>("Message").text);
    }

    [Fact]
    public void LastInstructionStaysWhenShownAgain()
    {
        // After hiding and showing, the last instruction stays whole and Play stays shown, unlike
        // level2, where the next instruction starts typing.
        Play("level6", "wait 12", "call InstructionPanel SetActive false", "call InstructionPanel SetActive true", "wait 0.1");
        Assert.Equal("Escape the jail prison, Guards are coming to kill you!", Get<Text>("Message").text);
        Assert.True(Shown("Play"));
    }
}
