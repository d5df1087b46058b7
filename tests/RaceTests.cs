/*
 * Drives the GamePlay scene from the menu. It checks the countdown, tap-driven speed, finishing
 * and losing, the pause panel, rewards and a purchase. ToRace and Race from GameTest carry most
 * facts to the start and end of a race. Others step frame by frame with Engine.Frame to watch
 * values change between frames. Game statics such as GuiController.missionComplete are read
 * directly, and Restart resets them between runs. The last fact keeps PlayerPrefs in a temporary
 * file, so a later Restart reads the same store back as a new launch would.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the "GamePlay" scene, each started from the menu.</summary>
public class RaceTests : GameTest
{
    [Fact]
    public void CountdownHoldsEveryoneUntilGoThenTheRaceStarts()
    {
        ToSelection("China");
        // Four Nexts go round all four models back to the free one, so Play is offered and Swimmer
        // 1 appears in the race.
        Click("Next", "Next", "Next", "Next", "Play");
        Wait(1.1f);
        Click("ChampionShip", "Round1");
        Wait(1.6f);
        var player = Find("Player").transform;
        var rival = Find("Peggy_Changed (3)").transform;
        var start = player.position;
        Assert.True(Shown("Intro Camera 1"));
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("Swimming"));
        Assert.True(Shown("Swimmer 1"));
        Assert.False(Shown("Swimmer 2"));
        Assert.True(Shown("Flag China"));
        Assert.False(Shown("Flag USA"));
        // seen appends each new first label, so across 220 frames the countdown must read 3, 2, 1,
        // then GO!!. Until Start_timer.padle_anim turns on, neither the player nor the rival at x
        // = 3 may move.
        string seen = "";
        for (int i = 0; i < 220; i++)
        {
            Engine.Frame();
            if (Engine.Labels.Count > 0 && !seen.EndsWith(Engine.Labels[0])) seen += Engine.Labels[0];
            if (!Start_timer.padle_anim) Assert.Equal(start.x, player.position.x);
            if (!Start_timer.padle_anim) Assert.Equal(3f, rival.position.x);
        }
        Assert.Equal("321 GO!! ", seen);
        Assert.NotEqual(start.x, player.position.x);
        Assert.NotEqual(3f, rival.position.x);
        Assert.True(Shown("Intro Camera 3"));
        // The last intro camera hands over to Main Camera within 1.1 seconds. The start gate and
        // the door hint disappear within a further 3.
        Wait(1.1f);
        Assert.False(Shown("Intro Camera 3"));
        Assert.True(Shown("Main Camera"));
        Assert.True(Shown("Start_Gate"));
        Assert.True(Shown("DoorHint"));
        Wait(3f);
        Assert.False(Shown("Start_Gate"));
        Assert.False(Shown("DoorHint"));
    }

    [Fact]
    public void TapsSpeedThePlayerAndLightTheMeter()
    {
        ToRace("ChampionShip");
        // Waiting 4.5 seconds gets past the countdown, so the player is already swimming without
        // taps.
        Wait(4.5f);
        Assert.Equal("1/2", TextOf("LapCounter"));
        var player = Find("Player").transform;
        float before = player.position.x;
        Engine.Frame();
        // plain is how far the player drifts in one untapped frame. After one tap, the next
        // frame's step must be more than three times that.
        float plain = before - player.position.x;
        before = player.position.x;
        Host.Tap(1);
        Engine.Frame();
        Assert.True(before - player.position.x > 3 * plain);
        Assert.True(Shown("SpeedLight 1"));
        // Fifteen taps light the meter to level 4 or 5. Five idle seconds let it fall back to
        // level 1.
        Host.Tap(15);
        Assert.True(Shown("SpeedLight 4") || Shown("SpeedLight 5"));
        Wait(5f);
        Assert.True(Shown("SpeedLight 1"));
        Assert.False(Shown("SpeedLight 4"));
        Restart(null);
        ToRace("FreeStyle");
        Wait(0.1f);
        // Free style picks 2, 3 or 4 laps, and the counter starts at 0 of that number.
        Assert.InRange(GuiController.totalLaps, 2, 4);
        Assert.Equal("0/" + GuiController.totalLaps, TextOf("LapCounter"));
        // A tap every 0.04 s for a second swims as far at 50, 100 or 25 frames a second.
        float[] frameSeconds = { 0.02f, 0.01f, 0.04f }, swum = new float[3];
        for (int rate = 0; rate < 3; rate++)
        {
            Restart(null);
            ToRace("FreeStyle");
            Wait(4.5f);
            // FrameSeconds is set after the countdown, so only the tapping second runs at the rate
            // under test. 25 presses 0.04 s apart plus 0.4 s to settle cover the same time at each
            // rate.
            Engine.FrameSeconds = frameSeconds[rate];
            var swimmer = Find("Player").GetComponent<PlayerAnimator>();
            float start = swimmer.passedTime;
            for (int i = 0; i < 25; i++) { Input.Press(); Wait(0.04f); }
            Wait(0.4f);
            swum[rate] = swimmer.passedTime - start;
        }
        // passedTime must agree to 4 decimal places at all three rates, so the distance swum does
        // not depend on frame length.
        Assert.Equal(swum[0], swum[1], 4);
        Assert.Equal(swum[0], swum[2], 4);
    }

    [Fact]
    public void WinningTheRoundPaysAndOpensTheNextRound()
    {
        ToRace("ChampionShip");
        Race(tapping: true);
        // A steady-tapping win gives first place, a level bonus of 200 and a time bonus of 600 to
        // 700. TotalCoins holds their sum, SelectLevel becomes 1 and the saved round becomes 2.
        Assert.True(GuiController.missionComplete);
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("Final"));
        Assert.True(Find("Peggy_Changed (5)").GetComponent<Animator>().GetBool("Final"));
        Assert.Equal("1st", TextOf("Place"));
        Assert.Equal("200", TextOf("LevelBonus"));
        int timeBonus = int.Parse(TextOf("TimeBonus"));
        Assert.InRange(timeBonus, 600, 700);
        Assert.Equal(200 + timeBonus, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("round"));
        Click("Menu");
        Wait(1.6f);
        ToSelection();
        Click("Play");
        Wait(1.1f);
        Click("ChampionShip");
        // Round2 is now open and Round1 is closed.
        Assert.Equal(1, Find("Round2").GetComponent<UnityEngine.UI.Button>().interactable ? 1 : 0);
        Assert.False(Find("Round1").GetComponent<UnityEngine.UI.Button>().interactable);
        Click("Round2");
        Wait(1.6f);
        Wait(0.1f);
        // Round 2 swaps the Dalmatian for dog1 and sets the player's Scuba swim.
        Assert.False(Shown("Dalmatian"));
        Assert.True(Shown("dog1"));
        Assert.True(Find("Player").GetComponent<Animator>().GetBool("Scuba swim"));
        // Five swim round 2, and the player who finishes first of them wins it.
        Race(tapping: true);
        Assert.True(GuiController.missionComplete);
        Assert.Equal("1st", TextOf("Place"));
    }

    [Fact]
    public void LosingShowsThePlaceAndTheReason()
    {
        ToRace("FreeStyle");
        // With no taps the player comes sixth, the game-over panel gives the reason, and no coins
        // are paid.
        Race(tapping: false);
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("MissionCompletePanel"));
        Assert.Equal("6th", TextOf("Place"));
        Assert.Equal("You must tap  'Quickly'  to win the Race !!!", TextOf("Reason"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void PauseResumeRestartAndMenuButtons()
    {
        ToRace("FreeStyle");
        Wait(5f);
        var player = Find("Player").transform;
        // Pause freezes the player for two seconds; after Resume it moves again within 0.1
        // seconds.
        Click("Pause");
        float x = player.position.x;
        Wait(2f);
        Assert.Equal(x, player.position.x);
        Assert.True(Shown("PausePanel"));
        Click("Resume");
        Wait(0.1f);
        Assert.NotEqual(x, player.position.x);
        // Restart from pause reloads GamePlay, and Time.timeScale is back at 1 after the reload.
        Click("Pause", "Restart");
        Assert.True(Shown("loadingPanel"));
        Wait(1.6f);
        Assert.True(Logged("[scene GamePlay loaded]"));
        Assert.Equal(1, Time.timeScale);
        Race(tapping: false);
        // On the game-over panel, Video leads back to the menu within 1.6 seconds.
        Click("Video");
        Wait(1.6f);
        Assert.True(Shown("Menu"));
        ToRace("FreeStyle");
        Race(tapping: true);
        // Clearing the log lets the next check see only the load caused by Next, not the earlier
        // loads.
        Engine.Log.Clear();
        Click("Next");
        Wait(1.6f);
        Assert.True(Logged("[scene GamePlay loaded]"));
        Click("Pause", "Menu");
        Wait(1.6f);
        Assert.True(Shown("Menu"));
    }

    [Fact]
    public void RewardedVideoInTheRacePaysTwoHundred()
    {
        ToRace("FreeStyle");
        Click("RewardVideo");
        // In the race a rewarded video shows 200 as Reward. As on the selection screen, congo
        // scales up and is back down within 1.1 seconds.
        Assert.Equal("200", TextOf("Reward"));
        Assert.Equal(1f, Find("congo").transform.localScale.x);
        Wait(1.1f);
        Assert.Equal(0f, Find("congo").transform.localScale.x);
    }

    [Fact]
    public void SpeedButtonClimbsWhileHeldAndFallsWhenReleased()
    {
        ToRace("FreeStyle");
        var button = Find("SpeedButton").GetComponent<TouchButtonlogic>();
        string seen = "";
        // Record runs 100 frames and appends speed only when it changes, so seen lists each
        // distinct value once, in order.
        void Record()
        {
            for (int i = 0; i < 100; i++)
            {
                Engine.Frame();
                if (!seen.EndsWith(TouchButtonlogic.speed + ",")) seen += TouchButtonlogic.speed + ",";
            }
        }
        button.SpeedButtonDown();
        Record();
        button.SpeedButtonUp();
        Record();
        // While the button is held, speed climbs 0, 4, 6, 8, 12. After release it falls back
        // through 8, 6, 4 to 0.
        Assert.Equal("0,4,6,8,12,8,6,4,0,", seen);
    }

    [Fact]
    public void CoinsFromTwoWinsBuyASwimmerThatStaysBought()
    {
        // With a file path, Restart keeps PlayerPrefs in that file, so the second Restart reads
        // back the same coins and purchase.
        string prefs = Path.GetTempFileName();
        Restart(prefs);
        ToRace("ChampionShip");
        Race(tapping: true);
        Click("Next");
        Wait(1.6f);
        Race(tapping: true);
        int coins = PlayerPrefs.GetInt("TotalCoins");
        // Two round wins must pay at least the 1000 coins the first priced model costs.
        Assert.True(coins >= 1000);
        Click("Menu");
        Wait(1.6f);
        ToSelection();
        Click("Next", "Buy");
        Assert.True(Shown("buyPopUpSuccess"));
        Assert.Equal(coins - 1000, PlayerPrefs.GetInt("TotalCoins"));
        Click("OK");
        Assert.True(Shown("SwimmerSelection"));
        Assert.True(Shown("Play"));
        Assert.False(Shown("Buy"));
        // After a fresh start from the same file, the bought model still offers Play and the coins
        // stay spent.
        Restart(prefs);
        ToSelection();
        Click("Next");
        Assert.True(Shown("Play"));
        Assert.Equal(coins - 1000, PlayerPrefs.GetInt("TotalCoins"));
        File.Delete(prefs);
    }
}
