using Xunit;

/// <summary>
/// One short test for each job of JOBS.md, played through the example's level as a player plays it.
/// </summary>
public class JobTests
{
    [Fact]
    public void NewGameShowsTheFirstRoomWithEmptySlots()
    {
        var play = new Play();
        // screens[0] is the screen before any step and screens[n] the one after step n, so the
        // index counts the steps given.
        string[] screens = play.Run("StartButton");
        Assert.DoesNotContain("TitleScreen", screens[1]);
        Assert.Contains("Room01 [room01_paper_on_chair]", screens[1]);
        Assert.Contains("LeftArrow [arrow_left] (tap)", screens[1]);
        Assert.Contains("RightArrow [arrow_right] (tap)", screens[1]);
        Assert.DoesNotContain("DownArrow", screens[1]);
        // All six slots exist from the start and show no image until an item fills them.
        for (int i = 0; i < 6; i++) Assert.Contains($"Slot{i}Item [image hidden]", screens[1]);
        // The start is saved at once, which is what makes the next run on this Play offer to
        // continue.
        Assert.Contains("GameStatus\tGameStart", play.SavedData);
    }

    [Fact]
    public void AStartedGameOffersToContinueOrRestartInTheNextRun()
    {
        var play = new Play();
        // This first run takes the paper, so the second run can tell a resumed game from a reset
        // one by the chair and slot 0.
        play.Run("StartButton", "ChairZoom", "HintPaperArea");
        // NoButton (step 2) closes the dialog to the title, ResumeButton (step 4) keeps the
        // progress, and YesButton (step 7) starts over.
        string[] screens = play.Run("StartButton", "NoButton", "StartButton", "ResumeButton", "ReturnButton", "StartButton", "YesButton");
        Assert.Contains("ResetDialog", screens[1]);
        Assert.DoesNotContain("ResetDialog", screens[2]);
        Assert.Contains("TitleScreen", screens[2]);
        Assert.Contains("Slot0Item [item_HintPaper]", screens[4]);
        Assert.Contains("Room01 [room01_chair]", screens[4]);
        Assert.Contains("Slot0Item [image hidden]", screens[7]);
        Assert.Contains("Room01 [room01_paper_on_chair]", screens[7]);
    }

    [Fact]
    public void SoundEffectsTurnOffAndStayOffInTheNextRun()
    {
        var play = new Play();
        // The sound setting is saved, so the second run on the same Play starts with sound off.
        string[] screens = play.Run("SoundButton", "MyAppButton", "StartButton");
        Assert.Contains("SoundButton [sound_off]", screens[1]);
        // StartButton plays SeButton when sound is on, so no sound line at all here means the
        // setting holds.
        Assert.DoesNotContain("[sound]", screens[3]);
        screens = play.Run("StartButton", "SoundButton", "NoButton");
        Assert.Contains("SoundButton [sound_off]", screens[0]);
        Assert.DoesNotContain("[sound]", screens[1]);
        Assert.Contains("SoundButton [sound_on]", screens[2]);
        // NoButton's SeButton is the first sound heard once sound is back on.
        Assert.Contains("[sound] SeButton", screens[3]);
    }

    [Fact]
    public void ArrowsZoomAndTheNextDoorMoveBetweenRooms()
    {
        string[] screens = new Play().Run("StartButton", "RightArrow", "LeftArrow", "ChairZoom", "DownArrow");
        Assert.Contains("Room02 [room02]", screens[2]);
        Assert.Contains("Room01 [room01_paper_on_chair]", screens[3]);
        Assert.Contains("Chair [chair_with_paper]", screens[4]);
        // A zoom view swaps the side arrows for a down arrow that leads back to the room.
        Assert.DoesNotContain("LeftArrow", screens[4]);
        Assert.Contains("DownArrow [arrow_down] (tap)", screens[4]);
        Assert.Contains("Room01 [room01_paper_on_chair]", screens[5]);

        // Saved sets stored progress before the run; with the door part used, the knob is already
        // fitted.
        screens = new Play().Saved("Used:DoorPart").Run("StartButton", "ResumeButton", "DoorNoKnobZoom", "NextDoor");
        Assert.Contains("DoorNoKnob [door_knob_fitted]", screens[3]);
        Assert.Contains("[sound] SeDoor", screens[4]);
        Assert.Contains("Room05 [room05]", screens[4]);
        Assert.DoesNotContain("DoorNoKnob", screens[4]);
    }

    [Fact]
    public void AnItemAreaGivesItsItemOnce()
    {
        var play = new Play();
        string[] screens = play.Run("StartButton", "ChairZoom", "HintPaperArea", "HintPaperArea");
        Assert.Contains("[sound] SeItem", screens[3]);
        Assert.Contains("Slot0Item [item_HintPaper]", screens[3]);
        Assert.Contains("Chair [chair]", screens[3]);
        Assert.DoesNotContain("HintPaperArea", screens[3]);
        // The area is gone after the first tap, so Play reports the missing target instead of
        // tapping, and no sound plays.
        Assert.Contains("nothing to tap named HintPaperArea", screens[4]);
        Assert.DoesNotContain("[sound]", screens[4]);
        // Both the slot's content and the item's status are saved.
        Assert.Contains("Item0\tHintPaper", play.SavedData);
        Assert.Contains("ItemStatus1\tBelonging", play.SavedData);
    }

    [Fact]
    public void ItemButtonsSelectThenOpenTheItemDialog()
    {
        // Tapping one slot cycles through select (step 3), open the dialog (step 4), close and
        // deselect (step 5).
        string[] screens = new Play().Saved("Has:HintPaper:0 Has:VaseEmpty:2")
            .Run("StartButton", "ResumeButton", "Slot0", "Slot0", "Slot0", "Slot0", "Slot2", "Slot2", "ItemDialogCloseButton");
        Assert.Contains("Slot0 [slot_selected]", screens[3]);
        Assert.DoesNotContain("ItemDialog", screens[3]);
        Assert.Contains("ItemDialogImage [item_HintPaper]", screens[4]);
        // While the item dialog is open, the room's arrows take no tap.
        Assert.Contains("LeftArrow [arrow_left] (no tap)", screens[4]);
        Assert.DoesNotContain("ItemDialog", screens[5]);
        Assert.Contains("LeftArrow [arrow_left] (tap)", screens[5]);
        Assert.Contains("Slot0 [slot]", screens[5]);
        // Selecting slot 2 at step 7 clears slot 0's selection.
        Assert.Contains("Slot0 [slot]", screens[7]);
        Assert.Contains("Slot2 [slot_selected]", screens[7]);
        Assert.Contains("ItemDialogImage [item_VaseEmpty]", screens[8]);
        Assert.DoesNotContain("ItemDialog", screens[9]);
        Assert.Contains("RightArrow [arrow_right] (tap)", screens[9]);
    }

    [Fact]
    public void TheItemDialogOpensThePaperAndJoinsTheDoorParts()
    {
        string[] screens = new Play().Saved("Has:HintPaper:0").Run("StartButton", "ResumeButton", "Slot0", "Slot0", "HintPaperButton");
        Assert.Contains("HintPaperButton (tap)", screens[4]);
        Assert.Contains("[sound] SeItem", screens[5]);
        Assert.Contains("Slot0Item [item_OpenedPaper]", screens[5]);
        Assert.Contains("ItemDialogImage [item_OpenedPaper]", screens[5]);
        Assert.DoesNotContain("HintPaperButton", screens[5]);

        // Selecting part 2 while part 1's dialog is open offers the join; the joined part stays in
        // slot 0 and slot 4 empties.
        screens = new Play().Saved("Has:DoorPart1:0 Has:DoorPart2:4")
            .Run("StartButton", "ResumeButton", "Slot0", "Slot0", "Slot4", "DoorPartButton");
        Assert.Contains("DoorPartButton (tap)", screens[5]);
        Assert.Contains("[sound] SeItem", screens[6]);
        Assert.Contains("Slot0Item [item_DoorPart]", screens[6]);
        Assert.Contains("Slot4Item [image hidden]", screens[6]);
        Assert.Contains("ItemDialogImage [item_DoorPart]", screens[6]);
        Assert.DoesNotContain("DoorPartButton", screens[6]);
    }

    [Fact]
    public void OnlyTheRightItemIsUsed()
    {
        var play = new Play().Saved("Has:RedKey:3 Has:VaseEmpty:2");
        // Step 5 taps the area with nothing selected, step 7 with the vase and step 9 with the red
        // key; only the key counts.
        string[] screens = play.Run("StartButton", "ResumeButton", "LeftArrow", "CabinetZoom", "CabinetUseArea", "Slot2",
            "CabinetUseArea", "Slot3", "CabinetUseArea");
        foreach (int wrong in new[] { 5, 7 })
        {
            Assert.DoesNotContain("[sound]", screens[wrong]);
            Assert.Contains("CabinetUseArea (tap)", screens[wrong]);
            Assert.DoesNotContain("ChairPanelZoom", screens[wrong]);
        }
        Assert.Contains("[sound] SeItem", screens[9]);
        Assert.DoesNotContain("CabinetUseArea", screens[9]);
        Assert.Contains("ChairPanelZoom (tap)", screens[9]);
        Assert.Contains("Slot3Item [image hidden]", screens[9]);
        Assert.Contains("ItemStatus14\tUsed", play.SavedData);
    }

    [Fact]
    public void TheWaterTapFillsTheVaseAndWetsTheTowel()
    {
        // Step 7 taps with nothing selected: only the water sound plays and the vase stays empty.
        string[] screens = new Play().Saved("Used:DoorPart Used:WaterServerHandle Has:VaseEmpty:2 Has:Towel:0")
            .Run("StartButton", "ResumeButton", "DoorNoKnobZoom", "NextDoor", "RightArrow", "WaterServerZoom",
                "WaterTap", "Slot2", "WaterTap", "Slot0", "WaterTap");
        Assert.Contains("[sound] SeWaterLong", screens[7]);
        Assert.Contains("WaterServer [water_server]", screens[7]);
        Assert.Contains("WaterTap (tap)", screens[7]);
        Assert.Contains("Slot2Item [item_VaseEmpty]", screens[7]);
        Assert.Contains("Slot2Item [item_VaseWater]", screens[9]);
        Assert.Contains("Slot0Item [item_WetTowel]", screens[11]);
    }

    [Fact]
    public void TheFourthPouredCupUsesUpTheVase()
    {
        // With three pours already saved, the fourth is the one that uses up the vase in slot 2.
        var play = new Play().Saved("Used:DoorPart Has:VaseWater:2 Clear:PourWater1 Clear:PourWater2 Clear:PourWater3");
        string[] screens = play.Run("StartButton", "ResumeButton", "DoorNoKnobZoom", "NextDoor", "RightArrow", "CupsZoom",
            "Cup4Zoom", "TeaCup4", "TeaCup4", "Slot2", "TeaCup4", "DownArrow");
        Assert.Contains("Cup3Water [cup3_water]", screens[6]);
        Assert.DoesNotContain("Cup4Water", screens[6]);
        Assert.Contains("Cup4 [cup4]", screens[7]);
        // Tapping the cup lifts the saucer and tapping again puts it down; pouring at step 11
        // works with it down.
        Assert.Contains("Cup4 [cup4_saucer_up]", screens[8]);
        Assert.Contains("Cup4 [cup4]", screens[9]);
        Assert.Contains("[sound] SeWater", screens[11]);
        Assert.Contains("Cup4 [cup4_poured]", screens[11]);
        Assert.Contains("Slot2Item [image hidden]", screens[11]);
        Assert.Contains("Cup4Water [cup4_water]", screens[12]);
        Assert.Contains("Flag8\tClear", play.SavedData);
    }

    [Fact]
    public void ThePosterCodeGivesTheHandSaw()
    {
        // Step 7 enters with only the first digit changed; steps 8 to 13 leave through the title
        // and come back, which resets the digits to "0".
        string[] screens = new Play().Saved("Has:HintPaper:0").Run("StartButton", "ResumeButton", "RightArrow", "RightArrow",
            "PosterZoom", "PosterDigit1", "PosterEnter", "ReturnButton", "StartButton", "ResumeButton", "RightArrow",
            "RightArrow", "PosterZoom", "PosterDigit1", "PosterDigit2", "PosterDigit3", "PosterDigit3", "PosterEnter");
        Assert.Contains("PosterDigit1 \"1\"", screens[6]);
        Assert.Contains("[sound] SeButton", screens[7]);
        Assert.DoesNotContain("SeCorrect", screens[7]);
        Assert.Contains("PosterDigit1 \"0\"", screens[13]);
        Assert.Contains("[sound] SeCorrect", screens[18]);
        Assert.Contains("Poster [poster_hand_saw]", screens[18]);
        Assert.Contains("HandSawArea (tap)", screens[18]);
        Assert.DoesNotContain("PosterInput", screens[18]);
    }

    [Fact]
    public void TheHintIsShownAfterTheVideoWhileOnline()
    {
        // Step 3 plays the rewarded video before the hint; no confirmation step comes between.
        string[] screens = new Play().Run("StartButton", "HintButton", "HintShowButton", "HintHideButton");
        Assert.Contains("HintShowButton (tap)", screens[2]);
        Assert.Contains("[ad] rewarded video played", screens[3]);
        Assert.Contains("HintText \"Examine the chair near the door.\"", screens[3]);
        Assert.DoesNotContain("ConfirmHint", screens[3]);
        Assert.DoesNotContain("HintDialog", screens[4]);

        // The second RunWith argument starts the run offline; the hint button stays hidden and
        // takes no tap until the network returns.
        screens = new Play().RunWith("en_US.UTF-8", true, "StartButton", "online", "HintButton", "HintShowButton");
        Assert.Contains("HintButton [image hidden] (no tap)", screens[1]);
        Assert.Contains("HintButton [hint_button] (tap)", screens[2]);
        // Showing the hint right after going online still fails.
        Assert.Contains("HintText \"Failed to show help.\"", screens[4]);

        // The reload after a watched video fails: the hint stays. A video closed before its end shows the error.
        screens = new Play().Run("StartButton", "HintButton", "offline", "HintShowButton");
        Assert.Contains("HintText \"Examine the chair near the door.\"", screens[4]);
        screens = new Play().Run("StartButton", "HintButton", "skip", "HintShowButton");
        Assert.Contains("[ad] rewarded video closed before its end", screens[4]);
        Assert.Contains("HintText \"Failed to show help.\"", screens[4]);
    }

    [Fact]
    public void ReturnAndTheBackKeyGoToTheTitleThroughEveryOtherAd()
    {
        // Returns 1 and 3 show the interstitial and return 2 does not; the back key counts like
        // the return button, and a back key on the title quits.
        string[] screens = new Play().Run("StartButton", "ReturnButton", "StartButton", "ResumeButton", "ReturnButton",
            "StartButton", "ResumeButton", "back", "back");
        Assert.Contains("[ad] interstitial shown", screens[2]);
        Assert.Contains("TitleScreen", screens[2]);
        Assert.DoesNotContain("[ad] interstitial", screens[5]);
        Assert.Contains("TitleScreen", screens[5]);
        Assert.Contains("[ad] interstitial shown", screens[8]);
        Assert.Contains("TitleScreen", screens[8]);
        Assert.EndsWith("[quit]\n", screens[9]);
    }

    [Fact]
    public void TheKeyOpensTheExitDoorAndTheClearDialog()
    {
        string[] screens = new Play().Saved("Used:DoorPart Used:Wrench Has:Key:4")
            .Run("StartButton", "ResumeButton", "DoorNoKnobZoom", "NextDoor", "ExitDoorZoom", "Slot4", "ExitDoorKeyArea");
        Assert.Contains("ExitDoor [exit_door]", screens[5]);
        // The item sound, the correct sound and the clear text come in this order and next to each
        // other.
        Assert.Contains("[sound] SeItem\n[sound] SeCorrect\n[text animation] You escaped!", screens[7]);
        Assert.Contains("ExitDoor [exit_door_open]", screens[7]);
        Assert.Contains("ClearText \"You escaped!\"", screens[7]);
    }

    [Fact]
    public void TheBannerHidesWhilePausedAndRetriesAfterAFailedLoad()
    {
        // The banner is shown on launch, hidden on pause and shown again on resume.
        string[] screens = new Play().Run("pause", "resume");
        Assert.Contains("[ad] banner shown at the bottom", screens[0]);
        Assert.Contains("[ad] banner hidden", screens[1]);
        Assert.Contains("[ad] banner shown", screens[2]);

        // Offline from the start: it fails at once, asks again five seconds later, then five more.
        screens = new Play().RunWith("en_US.UTF-8", true, "wait 3.5", "online", "wait 3");
        Assert.Contains("[ad] banner failed to load", screens[0]);
        // One failure within the first 3.5 seconds: the next request waits the full five.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(screens[1], "banner failed to load"));
        Assert.DoesNotContain("banner shown", screens[2]);
        Assert.Contains("[ad] banner shown at the bottom", screens[3]);
    }

    [Fact]
    public void AJapaneseSystemShowsTheJapaneseCaption()
    {
        // Online, and the locale alone picks the language.
        string[] screens = new Play().RunWith("ja_JP.UTF-8", false);
        Assert.Contains("Caption \"部屋から脱出しよう\"", screens[0]);
    }

    [Fact]
    public void MyAppButtonOpensTheDevelopersStorePage()
    {
        string[] screens = new Play().Run("MyAppButton");
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=developer.example", screens[1]);
    }
}
