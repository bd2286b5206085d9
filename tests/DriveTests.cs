/*
 * Plays the drive, the second scene, by reaching a level button through the menu and then typing
 * commands. Results are read from objects' active flags, Text and Image components, Time.timeScale
 * and the ad lines in the output. Each case starts with Level, which resets the game through Play,
 * so no scene or static value carries over from an earlier case. Every wait is a multiple of the
 * 0.125-second frame, so a wait of 1.75 ends exactly one frame before a 2-second mark.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The drive, scene 2, reached through a level button of the menu.</summary>
public class DriveTests
{
    const string FailAd = "FailAd_Heyzapp_Unity_Admob";
    /// <summary>
    /// The near-zero scale expected after the finish trigger or a wall hit; the levelComplete and
    /// levelFail cases expect exactly 0 instead.
    /// </summary>
    const float Frozen = 0.0000000001f;

    static void Level(string level = "LevelOne") => Play("Play", "select1", level);

    /// <summary>
    /// Single throws when no object, or more than one, has the name.
    /// </summary>
    static T Script<T>(string name) => Engine.objects.Single(o => o.name == name).GetComponent<T>();

    /// <summary>Which of the panels are shown.</summary>
    static string[] Panels() =>
        new[] { "_C_Panel", "_F_Panel", "gameend", "_Complete", "_Fail", "_End", "levelFail" }.Where(On).ToArray();

    [Fact]
    public void ClockCountsDownAndAtZeroFailsTheLevel()
    {
        Level();
        Then("wait 0.125");
        Assert.Equal("2:5", Script<Text>("Timer").text);
        // With the first 0.125 this makes 125 seconds, the timer's start value, so the clock
        // reaches 0:0 in the last frame.
        var output = Then("wait 124.875");
        Assert.Equal("0:0", Script<Text>("Timer").text);
        Assert.Equal(new[] { "levelFail" }, Panels());
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { FailAd }, Ads(output));
    }

    [Fact]
    public void TrailerHookButtonShowsAfterTwoSecondsAndHooksTheRealTrailer()
    {
        Level();
        // 1.75 seconds is fourteen frames; the fifteenth, at 2 seconds, shows the hook button.
        Then("trigger trailer", "wait 1.75");
        Assert.False(On("button"));
        Then("wait 0.125");
        Assert.True(On("button"));
        Then("JointButton", "wait 0.75");
        Assert.True(On("trailer") && !On("dumytrailer") && On("_Complete_Cube") && On("button"));
        Then("wait 0.125");
        // The button is destroyed rather than hidden, so it leaves Engine.objects.
        Assert.DoesNotContain(Engine.objects, o => o.name == "button");
    }

    [Fact]
    public void FinishTriggerShowsTheCompletePanelAfterTwoSecondsAndFreezes()
    {
        Level();
        Then("trigger complete", "wait 1.75");
        Assert.Empty(Panels());
        Assert.Contains("Complete", Then("wait 0.125"));
        Assert.Equal(new[] { "_C_Panel" }, Panels());
        Assert.Equal(Frozen, Time.timeScale);
    }

    [Fact]
    public void HittingTheFinishWallFailsTheLevel()
    {
        Level();
        Assert.Equal(new[] { FailAd }, Ads(Then("hit Finish")));
        Assert.Equal(new[] { "_F_Panel" }, Panels());
        Assert.Equal(Frozen, Time.timeScale);
    }

    [Fact]
    public void LevelCompleteAndLevelFailTriggers()
    {
        Level();
        // Once the level has loaded, the follow camera points at the car's transform.
        Assert.Same(Engine.objects.Single(o => o.name == "car").transform, Script<RCC_Camera>("camera").playerCar);
        Then("trigger levelComplete");
        Assert.True(Script<Camera>("levelCamera").enabled);
        Assert.Empty(Panels());
        // Seven more frames, 0.875 seconds, bring up the _Complete panel.
        Then("wait 0.875");
        Assert.Equal(new[] { "_Complete" }, Panels());
        Assert.Equal(0, Time.timeScale);

        // Level starts a fresh game, so the fail trigger meets a new scene.
        Level();
        Assert.Equal(new[] { FailAd }, Ads(Then("trigger levelFail")));
        Assert.Equal(new[] { "_Fail" }, Panels());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompleteTakesThePosePointsPose()
    {
        Level();
        Then("wait 0.125");
        var point = Engine.objects.Single(o => o.name == "_point").transform;
        var complete = Engine.objects.Single(o => o.name == "_complete").transform;
        Assert.Equal((point.position, point.rotation), (complete.position, complete.rotation));
    }

    [Fact]
    public void ButtonImageFillsInTwoSecondsAndStaysFull()
    {
        Level();
        Then("wait 1");
        // Eight frames give half fill; two more seconds would go past 1, which Image clamps.
        Assert.Equal(0.5f, Script<Image>("__Button_Anim").fillAmount);
        Then("wait 1", "wait 1");
        Assert.Equal(1f, Script<Image>("__Button_Anim").fillAmount);
    }

    [Fact]
    public void SkyIsAnyOfTheSkyboxesTheLastIncluded()
    {
        var chosen = new HashSet<string>();
        // Range never returns its upper bound, so seeing sky3 in 100 draws shows that the last
        // skybox can be chosen; any one name misses all 100 draws with chance (2/3)^100.
        for (int run = 0; run < 100; run++)
        {
            Level();
            Then("wait 0.125");
            chosen.Add(RenderSettings.skybox.name);
        }
        Assert.Equal(new[] { "sky1", "sky2", "sky3" }, chosen.OrderBy(name => name));
    }

    [Fact]
    public void LevelTenShowsTheEndPanelInstead()
    {
        // Both names store LevelSelected 10, as the menu cases check.
        foreach (var level in new[] { "LevelTen", "LevelFifteen" })
        {
            Level(level);
            Then("trigger complete", "wait 2");
            Assert.Equal(new[] { "gameend" }, Panels());
            Level(level);
            Then("trigger levelComplete", "wait 1");
            Assert.Equal(new[] { "_End" }, Panels());
        }
    }

    [Fact]
    public void TimersFailAdShowsOnceHoweverManyFramesPass()
    {
        Level();
        // 145 seconds of frames, most of them past zero, still give one ad.
        Assert.Equal(new[] { FailAd }, Ads(Then("wait 125", "wait 10", "wait 10")));
    }

    [Fact]
    public void TriggerOrCollisionWithAnotherTagChangesNothing()
    {
        Level();
        // Contacts with a tag the scripts do not react to, and a collision tagged complete, which
        // changes nothing either.
        Assert.Empty(Ads(Then("trigger road", "hit road", "hit complete", "wait 3")));
        Assert.Empty(Panels());
        Assert.False(On("button") || Script<Camera>("levelCamera").enabled);
        Assert.Equal(1, Time.timeScale);
    }
}
