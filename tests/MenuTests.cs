/*
 * Checks the first scene's buttons. Each case starts a fresh game with Play, types button names,
 * keys and waits through Then, and compares which objects are active, the ads printed in order,
 * and statics such as MainMenu.carselect, AudioListener.pause and the steering flags. Button names
 * work because the example calls any public parameterless method that a scene script declares.
 * Objects are named after the menu script's GameObject fields, so names like carselection_panel
 * refer to those fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The main menu, scene 1.</summary>
public class MenuTests
{
    /// <summary>Which of the four (slct1 to slct4, or c1 to c4) are shown.</summary>
    static int[] Shown(string prefix) => new[] { 1, 2, 3, 4 }.Where(i => On(prefix + i)).ToArray();

    [Fact]
    public void StartPlacesTheLargeNativeAdTopRightAndShowsTheInterstitial()
    {
        // Play with no commands returns only the startup output, so these three ads come from
        // starting the menu.
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopright", "ShowInterstitial" }, Ads(Play()));
        Assert.True(On("_main_menu_panel"));
    }

    [Fact]
    public void BackKeyOpensTheQuitPanel()
    {
        Play();
        // Escape is down for one frame and opens the quit panel with its own pair of ads.
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopleft" }, Ads(Then("key Escape")));
        Assert.True(On("_quit_panel") && !On("_main_menu_panel"));
        // From the car panel, Escape then No still returns to the main menu and closes the car
        // panel.
        Then("No", "Play", "key Escape", "No");
        Assert.True(On("_main_menu_panel") && !On("carselection_panel"));
    }

    [Fact]
    public void ControlsShowOneSelectorAndSetTheSteeringFlags()
    {
        Play();
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopleft" }, Ads(Then("ControlSelection")));
        Assert.True(On("_Control_Selection_Panel") && !On("_main_menu_panel"));
        // Each row gives the button, the one selector it shows, and the tilt and wheel flags it
        // sets; button steering clears both.
        foreach (var (control, selector, tilt, wheel) in new[]
            { ("SteeringControl", "steering", false, true), ("TiltControl", "tilt", true, false), ("ButtonControl", "button", false, false) })
        {
            Then(control);
            Assert.Equal(new[] { selector }, new[] { "steering", "tilt", "button" }.Where(On));
            Assert.Equal((tilt, wheel), (RCC_Settings.instance.useAccelerometerForSteering, RCC_Settings.instance.useSteeringWheelForSteering));
        }
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopright" }, Ads(Then("BackControl")));
        Assert.True(On("_main_menu_panel") && !On("_Control_Selection_Panel"));
        // Drive leaves the control panel for the level list.
        Then("ControlSelection", "Drive");
        Assert.True(On("_level_selection_panel") && !On("_Control_Selection_Panel"));
    }

    [Fact]
    public void CarPagesStepThroughTheFourCars()
    {
        Play();
        Assert.Equal(new[] { "Nativealargedestroy", "ShowSmartBannerAtTop" }, Ads(Then("Play")));
        Assert.True(On("carselection_panel") && !On("_main_menu_panel"));
        // Pages move one step forward or back, and slct and c always show the same number.
        foreach (var (page, shown) in new[]
            { ("Select1nxt", 2), ("Select2nxt", 3), ("Select3nxt", 4), ("Select4back", 3), ("Select3back", 2), ("Select2back", 1) })
        {
            Then(page);
            Assert.Equal(new[] { shown }, Shown("slct"));
            Assert.Equal(new[] { shown }, Shown("c"));
        }
        // Car2Bck returns from page 2 to page 1; with nothing stored, all three locks stay on.
        Then("Select1nxt", "Car2Bck");
        Assert.Equal(new[] { 1 }, Shown("slct"));
        Assert.True(On("lockButton") && On("lockbutton1") && On("lockbutton2"));
        Assert.Equal(new[] { "HideBanner", "nativeaddLargetopright" }, Ads(Then("_SelectionBack")));
        Assert.True(On("_main_menu_panel") && !On("carselection_panel"));
    }

    [Fact]
    public void ChoosingACarSetsItAndOpensTheLevelList()
    {
        for (int car = 1; car <= 4; car++)
        {
            Play("Play");
            Assert.Equal(new[] { "HideBanner", "nativeaddLargetopleft" }, Ads(Then("select" + car)));
            Assert.Equal(car, MainMenu.carselect);
            Assert.True(On("_level_selection_panel") && !On("carselection_panel"));
        }
    }

    [Fact]
    public void ChoosingALevelLoadsTheDrive()
    {
        var levels = new[] { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen" };
        // Levels Eleven to Fifteen store 6 to 10, the same values as Six to Ten.
        var selected = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 6, 7, 8, 9, 10 };
        for (int i = 0; i < levels.Length; i++)
        {
            Play("Play", "select1");
            // Taken before the click, because the level load at the end of that frame clears
            // Engine.objects and a lookup afterwards would fail; the old reference still reports
            // its flag.
            var loading = Engine.objects.Single(o => o.name == "_loading");
            Assert.Equal(new[] { "Nativealargedestroy", "ShowBannerAtTopLeft", "ShowInterstitial" }, Ads(Then("Level" + levels[i])));
            Assert.True(loading.activeSelf);
            Assert.Equal((2, selected[i]), (Engine.level, MainMenu.LevelSelected));
        }
        Play("Play", "select1");
        // Back returns from the level list to the car panel.
        Assert.Equal(new[] { "Nativealargedestroy", "ShowSmartBannerAtTop" }, Ads(Then("Back")));
        Assert.True(On("carselection_panel") && !On("_level_selection_panel"));
    }

    [Fact]
    public void SoundButtonsPauseAndResumeAllSound()
    {
        // One click pauses the listener and swaps the two sound buttons; SoundOff undoes both.
        Play("SoundOn");
        Assert.True(AudioListener.pause && !On("SOundOn") && On("SOundOff"));
        // The menu object's audio source is playing after SoundOn.
        Assert.True(Engine.objects.Single(o => o.name == "MainMenu").GetComponent<AudioSource>().isPlaying);
        Then("SoundOff");
        Assert.True(!AudioListener.pause && On("SOundOn") && !On("SOundOff"));
    }

    [Fact]
    public void CreditsOpenAndCloseWithTheirAds()
    {
        Play();
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddsmalltopright" }, Ads(Then("Credit")));
        Assert.True(On("CreditPanel") && !On("_main_menu_panel"));
        Assert.Equal(new[] { "NativeaSmalldestroy", "nativeaddLargetopright" }, Ads(Then("Creditbck")));
        Assert.True(!On("CreditPanel") && On("_main_menu_panel"));
    }

    [Fact]
    public void QuitPanelAsksBeforeTheGameQuits()
    {
        Play();
        // Exit shows no ads; pressing No brings ads back along with the main menu.
        Assert.Empty(Ads(Then("Exit")));
        Assert.True(On("_quit_panel") && !On("_main_menu_panel"));
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopright" }, Ads(Then("No")));
        Assert.True(!On("_quit_panel") && On("_main_menu_panel") && !Engine.quit);
        // Yes calls Application.Quit, which prints its line and sets Engine.quit.
        Assert.Contains("the game quits", Then("Exit", "Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreAndRateUsOpenTheirStorePages()
    {
        // Play includes the startup output, so the open line from More is in its return value.
        Assert.Contains("open https://play.google.com/store/apps/dev?id=", Play("More"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Then("RateUs"));
    }

    [Fact]
    public void ACarsLockGoesOnlyWhenItsStoredValueMatches()
    {
        // Each row gives the values stored under _lock, _1lock and _2lock, and whether the locks
        // go; only 1, 2, 3 in that order unlocks, and nothing stored keeps them.
        foreach (var (stored, unlocked) in new[] { (new int[0], false), (new[] { 2, 3, 1 }, false), (new[] { 1, 2, 3 }, true) })
        {
            Play();
            // Stored after Play, which clears PlayerPrefs, and before the car pages are reached.
            for (int i = 0; i < stored.Length; i++) PlayerPrefs.SetInt(new[] { "_lock", "_1lock", "_2lock" }[i], stored[i]);
            Then("Play", "Select1nxt", "Select2nxt", "Select3nxt");
            Assert.All(new[] { "lockButton", "lockbutton1", "lockbutton2" }, button => Assert.Equal(!unlocked, On(button)));
        }
    }
}
