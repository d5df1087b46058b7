/*
 * Drives the Menu scene through GameTest's helpers: it clicks named objects, advances time with
 * Wait, then checks what is shown, what was logged and what PlayerPrefs holds. Each fact begins
 * from a fresh Restart with an empty prefs store. Several facts call Restart again midway, so a
 * second path also starts at the menu with nothing carried over. Timed checks come in pairs, one
 * just before and one just after the expected delay, which pins each transition to a narrow
 * window.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the "Menu" scene, clicked through as a player would.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuShowsTheSplashOpensCountriesAndTheStoreAndQuitsOnEscape()
    {
        // The splash ad must be logged after 0.4 seconds but by 0.6 seconds; the two waits bracket
        // that moment.
        Wait(0.4f);
        Assert.False(Logged("StartApp splash"));
        Wait(0.2f);
        Assert.True(Logged("StartApp splash"));
        Click("Rate", "More");
        Assert.True(Logged("[open https://play.google.com/store/apps/details?id="));
        Assert.True(Logged("[open https://play.google.com/store/apps/developer?id="));
        // Escape on the main menu makes Execute return false; Restart then gives the rest of the
        // fact a fresh menu.
        Assert.False(Host.Execute("key escape"));
        Restart(null);
        Click("Play");
        // Country selection must open between 0.9 and 1.1 seconds after Play, which is why the
        // helpers wait 1.1 seconds.
        Wait(0.9f);
        Assert.False(Shown("CountrySelection"));
        Wait(0.2f);
        Assert.True(Shown("CountrySelection"));
        Assert.False(Shown("Menu"));
        // Escape on country selection must not request a quit.
        Host.Execute("key escape");
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void EachCountrySavesItsIdAndShowsOnlyItsFlag()
    {
        Click("Play");
        Wait(1.1f);
        // Ids are one-based: Scenes.Countries[0] saves countryID 1, up to 8. Back after each pick
        // makes the next country button clickable again.
        for (int id = 1; id <= 8; id++)
        {
            Click(Scenes.Countries[id - 1]);
            Assert.Equal(id, PlayerPrefs.GetInt("countryID"));
            Assert.True(Shown("SwimmerSelection"));
            // Exactly one of the eight flags is shown, the one for the id just saved.
            for (int other = 1; other <= 8; other++)
                Assert.Equal(other == id, Shown("Flag " + Scenes.Countries[other - 1]));
            Click("Back");
            Assert.True(Shown("CountrySelection"));
        }
        Click("CountryBack");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("CountrySelection"));
    }

    [Fact]
    public void SelectionGoesRoundTheModelsWithTheirPriceAndPlayOrBuy()
    {
        ToSelection();
        string[] info = { "Slow", " Moderate", "Fast", "Faster" };
        string[] price = { "Price :   Free ", "Price: 1000$ ", "Price: 3000$ ", "Price: 5000$ " };
        // Starting on the free model, step 1 shows model 1, and step 4 wraps through i = 4 % 4 = 0
        // back to the free model.
        for (int step = 1; step <= 4; step++)
        {
            Click("Next");
            int i = step % 4;
            Assert.Equal(info[i], TextOf("Info"));
            Assert.Equal(price[i], TextOf("Price"));
            Assert.Equal(i == 0, Shown("Play"));
            Assert.Equal(i != 0, Shown("Buy"));
            // For i = 1, Swimmer 2 must show and Swimmer 3, that is (1 + 1) % 4 + 1, must be
            // hidden. Only i = 0 offers Play instead of Buy.
            Assert.True(Shown("Swimmer " + (i + 1)));
            Assert.False(Shown("Swimmer " + ((i + 1) % 4 + 1)));
        }
        // Previous from the free model wraps backwards to model 3, the Faster one.
        Click("Previous");
        Assert.Equal("Faster", TextOf("Info"));
        Assert.True(Shown("Swimmer 4"));
        Click("Next", "Back");
        Assert.True(Shown("CountrySelection"));
        Click("USA", "Play");
        // Mode selection opens between 0.9 and 1.1 seconds after Play, and an interstitial is
        // logged on the way.
        Wait(0.9f);
        Assert.False(Shown("ModeSelection"));
        Wait(0.2f);
        Assert.True(Shown("ModeSelection"));
        Assert.False(Shown("SwimmerSelection"));
        Assert.True(Logged("StartApp interstitial"));
        Restart(null);
        ToSelection();
        Host.Execute("key escape");
        Assert.False(Shown("SwimmerSelection"));
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsTheFailedPopup()
    {
        ToSelection();
        // Next moves to the first priced model. After Restart there are no coins, so Buy opens the
        // failed popup and hides the selection.
        Click("Next", "Buy");
        Assert.True(Shown("buyPopUpFailed"));
        Assert.False(Shown("SwimmerSelection"));
        Assert.False(Shown("selectionbikes"));
        Click("buyBack");
        Assert.False(Shown("buyPopUpFailed"));
        Assert.True(Shown("SwimmerSelection"));
        Assert.True(Shown("Swimmer 2"));
        // The failed buy leaves this purchase flag at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("isBIKE1Purchased"));
    }

    [Fact]
    public void RewardedVideoOnTheSelectionPaysTenAndShowsCongoForASecond()
    {
        ToSelection();
        // A rewarded video adds 10 to Reward and shows it as TotalScore. The congo scale jumps to
        // 1 and is back at 0 within 1.1 seconds.
        Click("RewardVideo");
        Assert.Equal(10, PlayerPrefs.GetInt("Reward"));
        Assert.Equal("10", TextOf("TotalScore"));
        Assert.Equal(1f, Find("congo").transform.localScale.x);
        Wait(1.1f);
        Assert.Equal(0f, Find("congo").transform.localScale.x);
    }

    [Fact]
    public void ModesLoadTheRaceOpenTheRoundsOrGoBack()
    {
        ToSelection();
        Click("Play");
        Wait(1.1f);
        // Back from mode selection returns to swimmer selection with no delay.
        Click("Back");
        Assert.True(Shown("SwimmerSelection"));
        Assert.False(Shown("ModeSelection"));
        Click("Play");
        Wait(1.1f);
        Click("ChampionShip");
        Assert.True(Shown("ChampionShipRounds"));
        Assert.False(Shown("ModeSelection"));
        // Restart gives the FreeStyle path its own run from the menu.
        Restart(null);
        ToSelection();
        Click("Play");
        Wait(1.1f);
        Click("FreeStyle");
        // FreeStyle shows Loading at once and loads GamePlay within 1.6 seconds. The chosen mode
        // is kept in a static.
        Assert.True(Shown("Loading"));
        Assert.False(Shown("ModeSelection"));
        Wait(1.6f);
        Assert.True(Logged("[scene GamePlay loaded]"));
        Assert.Equal("FreeStyle", LevelSelection_Script.modeSelection);
    }

    [Fact]
    public void OnlyTheSavedRoundIsOpenAndItLoadsTheRace()
    {
        ToSelection();
        Click("Play");
        Wait(1.1f);
        Click("ChampionShip");
        // Opening the rounds on an empty store saves round 1, and only Round1 is interactable and
        // animated.
        Assert.Equal(1, PlayerPrefs.GetInt("round"));
        foreach (var round in new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" })
        {
            Assert.Equal(round == "Round1", Find(round).GetComponent<Button>().interactable);
            Assert.Equal(round == "Round1", Find(round).GetComponent<Animator>().enabled);
        }
        // A locked round only logs a message and loads nothing.
        Click("Round2");
        Assert.True(Logged("Round2 is locked"));
        Assert.False(Shown("Loading"));
        Click("Round1");
        // Round1 loads the race between 1.4 and 1.6 seconds after the click, shows an
        // interstitial, and leaves the saved round at 1.
        Wait(1.4f);
        Assert.False(Logged("[scene GamePlay loaded]"));
        Wait(0.2f);
        Assert.True(Logged("[scene GamePlay loaded]"));
        Assert.True(Logged("[ad] interstitial showed"));
        Assert.Equal(1, PlayerPrefs.GetInt("round"));
    }

    [Fact]
    public void SceneryMovesAndTheFadePanelLetsClicksThrough()
    {
        // The menu scenery runs on its own timer. By 2.6 seconds the swimmer has switched from
        // swim 2 to swim 3 and moved along x.
        var swimmer = Find("MenuSwimmer");
        var start = swimmer.transform.position;
        var anim = swimmer.GetComponent<Animator>();
        var podium = Find("PodiumSwimmer").transform;
        Wait(0.1f);
        Assert.True(anim.GetBool("swim 2"));
        Assert.True(Shown("FadePanel"));
        // FadePanel is shown, yet it passes taps through, so it never blocks the menu buttons.
        Click("FadePanel");
        Assert.True(Logged("the tap passes through FadePanel"));
        Wait(2.5f);
        Assert.True(anim.GetBool("swim 3"));
        Assert.False(anim.GetBool("swim 2"));
        Assert.NotEqual(start.x, swimmer.transform.position.x);
        // After start, the podium is at 0 degrees on x at 6.1 seconds, -90 at 9.1 and 0 again at
        // 12.1.
        Wait(3.5f);
        Assert.Equal(0f, podium.localEulerAngles.x);
        Wait(3f);
        Assert.Equal(-90f, podium.localEulerAngles.x);
        Wait(3f);
        Assert.Equal(0f, podium.localEulerAngles.x);
    }
}
