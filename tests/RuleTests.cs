/*
 * Drives the example end to end through Play. Each test saves some progress, runs a list of
 * commands in a fresh process, and checks the text printed after one chosen command. Screen
 * indexes count expanded commands from one, because index zero holds what was printed before the
 * first command, so "Name*3" takes three indexes. Tests that reuse one Play see the saved game
 * left by the earlier run.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The rules the jobs rest on, played through the example's level: every check button's code,
/// HintDialog's order, the interstitial's count, the value buttons' cycles.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Takes a started save from the title into the inner room; every row that starts from it also
    /// saves Used:DoorPart.
    /// </summary>
    private const string InnerRoom = "StartButton ResumeButton DoorNoKnobZoom NextDoor";

    [Theory]
    [InlineData("Has:HintPaper:0", "StartButton ResumeButton RightArrow RightArrow PosterZoom",
        "PosterDigit1 PosterDigit2 PosterDigit3*2", "PosterEnter", "Poster [poster_hand_saw]")]
    [InlineData("", "StartButton ResumeButton RightArrow RightArrow PosterZoom",
        "PosterDigit1 PosterDigit2 PosterDigit3*2", "PosterEnter", null)]
    [InlineData("Used:RedKey", "StartButton ResumeButton LeftArrow CabinetZoom ChairPanelZoom",
        "ChairColor1*3 ChairColor2*2 ChairColor3*4 ChairColor4", "ChairPanelEnter", "ChairPanel [chair_panel_driver]")]
    [InlineData("Used:DoorPart Used:YellowKey", InnerRoom + " LeftArrow BoxZoom FlowerPanelZoom",
        "FlowerColor1*4 FlowerColor2*3 FlowerColor3 FlowerColor4*2", "FlowerPanelEnter", "FlowerPanel [flower_panel_scissors]")]
    [InlineData("Used:DoorPart Used:BlueKey", InnerRoom + " LeftArrow BlueLockZoom HouseShapePanelZoom",
        "HouseShape2 HouseShape3*4 HouseShape4*2 HouseShape5*3", "HouseShapePanelEnter", "HouseShapePanel [house_shape_panel_wrench]")]
    [InlineData("Used:DoorPart", InnerRoom + " RightArrow SofaPanelZoom",
        "SofaDial2*3 SofaDial4 SofaDial5*3", "SofaPanelEnter", "SofaPanel [sofa_panel_yellow_key]")]
    [InlineData("Used:DoorPart Has:Towel:0", InnerRoom + " RightArrow RightArrow ShelfZoom",
        "ShelfDial1*2 ShelfDial2*2 ShelfDial3 ShelfDial4*3", "ShelfEnter", "Shelf [shelf_green_key]")]
    [InlineData("Used:DoorPart Used:GreenKey Has:WetTowel:0", InnerRoom + " LeftArrow GreenLockZoom HouseNumberPanelZoom",
        "HouseDigit1*5 HouseDigit3*7 HouseDigit4 HouseDigit5*4", "HouseNumberPanelEnter", "HouseNumberPanel [house_number_panel_thumb_tackup]")]
    [InlineData("Used:DoorPart Used:GreenKey", InnerRoom + " LeftArrow GreenLockZoom HouseNumberPanelZoom",
        "HouseDigit1*5 HouseDigit3*7 HouseDigit4 HouseDigit5*4", "HouseNumberPanelEnter", null)]
    public void ACheckButtonAcceptsOnlyItsCode(string saved, string path, string code, string enter, string prize)
    {
        // Enter is pressed once with the inputs untouched and once after the code. The code's "*n"
        // tokens are left for Play to expand, so only the path must be free of repeats for the
        // index below to hold.
        string[] steps = path.Split(' ').Concat(new[] { enter }).Concat(code.Split(' ')).Concat(new[] { enter }).ToArray();
        string[] screens = new Play().Saved(saved).Run(steps);
        // The path's n commands fill indexes 1 to n, so n + 1 is the first Enter; the Poster row
        // has five, giving screens[6]. The last screen is always the second Enter, however many
        // taps the code expands to.
        string wrong = screens[path.Split(' ').Length + 1], last = screens[^1];
        Assert.Contains("[sound] SeButton", wrong);
        Assert.DoesNotContain("SeCorrect", wrong);
        // The null rows repeat an accepting row's path and code with one saved entry dropped
        // (HintPaper or WetTowel), so there the right code alone is not accepted.
        if (prize == null)
        {
            Assert.Contains("[sound] SeButton", last);
            Assert.DoesNotContain("SeCorrect", last);
            return;
        }
        Assert.Contains("[sound] SeCorrect", last);
        Assert.DoesNotContain("SeButton", last);
        Assert.Contains(prize, last);
    }

    /// <summary>
    /// Rows run from a save holding only the hint paper to one where every listed step is used or
    /// cleared, each expecting a different hint.
    /// </summary>
    [Theory]
    [InlineData("Has:HintPaper:0", "en", "Examine the paper you have and the poster.")]
    [InlineData("Used:HintPaper Clear:CorrectPosterNumber Used:HandSaw Has:WaterServerHandle:5 Has:VaseEmpty:2 Has:RedKey:3",
        "en", "Find a place to use the red key.")]
    [InlineData("Used:HintPaper Clear:CorrectPosterNumber Used:HandSaw Has:WaterServerHandle:5 Used:VaseEmpty Used:RedKey "
        + "Clear:CorrectChairColor Clear:OpenDriverRoom03 Used:DoorPart", "ja", "ソファの配置をよく見て、入力する場所を探してみよう")]
    [InlineData("Used:HintPaper Clear:CorrectPosterNumber Used:HandSaw Used:WaterServerHandle Used:VaseEmpty Used:RedKey "
        + "Clear:CorrectChairColor Clear:OpenDriverRoom03 Used:DoorPart Clear:CorrectSofa Clear:OpenDriverRoom06 Used:VaseWater "
        + "Used:YellowKey Clear:CorrectFlowerColor Used:Scissors Clear:OpenDriverRoom07 Clear:CorrectTeaCup Used:WetTowel "
        + "Used:GreenKey Clear:CorrectHouseNumber Used:ThumbTackup Clear:OpenDriverRoom02 Used:BlueKey Clear:CorrectHouseShape "
        + "Used:Wrench", "ja", "鍵を使って部屋から脱出しよう")]
    public void TheHintIsForTheFirstUnfinishedStep(string saved, string language, string hint)
    {
        // screens[4] is the output of HintShowButton, the fourth command; the ja rows run under a
        // Japanese locale and expect the hint in Japanese.
        string[] screens = new Play().Saved(saved)
            .RunWith(language == "ja" ? "ja_JP.UTF-8" : "en_US.UTF-8", false, "StartButton", "ResumeButton", "HintButton", "HintShowButton");
        Assert.Contains($"HintText \"{hint}\"", screens[4]);
    }

    [Fact]
    public void TheInterstitialCountGoesOnInTheNextRun()
    {
        // One Play is run twice, so the second run loads the prefs the first one saved.
        var play = new Play();
        Assert.Contains("[ad] interstitial shown", play.Run("StartButton", "ReturnButton")[2]);
        // Across both runs the first and third returns show the interstitial and the second does
        // not. Had the count started over, this run's first return (screens[3]) would show it, as
        // the first run's did.
        string[] screens = play.Run("StartButton", "ResumeButton", "ReturnButton", "StartButton", "ResumeButton", "ReturnButton");
        Assert.DoesNotContain("[ad] interstitial", screens[3]);
        Assert.Contains("[ad] interstitial shown", screens[6]);
    }

    [Fact]
    public void AFailedInterstitialDoesNotSendThePlayerBackToTheTitle()
    {
        // With offline set, the interstitial is expected to fail to load; the failure appears only
        // in the output of "wait 6", after the player has gone back into the game, and must leave
        // them on GameScreen.
        string[] screens = new Play().RunWith("en_US.UTF-8", true, "StartButton", "ReturnButton", "StartButton", "ResumeButton", "wait 6");
        Assert.Contains("TitleScreen", screens[2]);
        Assert.Contains("[ad] interstitial failed to load", screens[5]);
        Assert.Contains("GameScreen", screens[5]);
        Assert.DoesNotContain("TitleScreen", screens[5]);
    }

    [Fact]
    public void ValueButtonsWrapAroundAndStartOverOnShowGame()
    {
        // InnerRoom fills indexes 1 to 4, so the first LetterDial tap is screens[8] and the fourth
        // is screens[11]. The Slider taps are screens[17] to [20], and the final Plate3InsideZoom,
        // reached again after ReturnButton and a resume, is the last screen.
        string[] screens = new Play().Saved("Used:DoorPart Clear:OpenDriverRoom06 Clear:OpenDriverRoom07").Run(InnerRoom.Split(' ')
            .Concat(new[] { "RightArrow", "Plate2Zoom", "Plate2InsideZoom", "LetterDial", "LetterDial*3", "DownArrow", "DownArrow",
                "RightArrow", "Plate3Zoom", "Plate3InsideZoom", "Slider", "Slider*2", "Slider", "ReturnButton", "StartButton",
                "ResumeButton", "DoorNoKnobZoom", "NextDoor", "RightArrow", "RightArrow", "Plate3Zoom", "Plate3InsideZoom" }).ToArray());
        // One tap shows B and four taps show A again, so the letter dial wraps after four taps.
        Assert.Contains("Letter \"B\"", screens[8]);
        Assert.Contains("Letter \"A\"", screens[11]);
        // The marker is at x 40 after one tap, printed with no position after the third and back
        // at 40 after the fourth, so the slider cycles every three taps.
        Assert.Contains("SliderMarker [marker] at (40, 0, 0)", screens[17]);
        Assert.Contains("SliderMarker [marker]\n", screens[19]);
        Assert.Contains("SliderMarker [marker] at (40, 0, 0)", screens[20]);
        // After the trip through the title, the same plate shows the marker with no position
        // again, so the slider starts over rather than keeping its value.
        Assert.Contains("SliderMarker [marker]\n", screens[^1]);
    }
}
