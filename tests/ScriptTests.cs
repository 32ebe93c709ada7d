/*
 * Calls SettingData, EventManager and ButtonManager directly in the test process, building Unity
 * objects such as GameObject and Button in code. A static constructor points HOME at a new
 * temporary directory that every test in the class shares, so the SettingData tests call Reset
 * first to keep values another test saved there out of their checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Items = ItemManager.ItemTypes;

/// <summary>
/// The rules of the game's plain classes, called directly: SettingData, EventManager, ButtonManager.
/// </summary>
public class ScriptTests
{
    static ScriptTests()
    {
        // PlayerPrefs writes under the home directory: a new one keeps the user's saved game out of it.
        Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("escape-room-").FullName);
    }

    /// <summary>
    /// Builds a new SettingData through its parameterless constructor, even when that constructor
    /// isn't public. A second call is how the tests check what a new instance loads from the saved
    /// prefs.
    /// </summary>
    private static SettingData freshSettingData() => (SettingData)Activator.CreateInstance(typeof(SettingData), true);

    [Fact]
    public void SettingDataSavesWhatAFreshInstanceLoadsUntilReset()
    {
        SettingData data = freshSettingData();
        data.Reset();
        data.SaveGameStatus(SettingData.GameStatus.GameStart);
        data.SaveBelongingItem(4, Items.DoorPart2);
        data.SaveItemStatus(Items.DoorPart2, ItemManager.ItemStatus.Belonging);
        data.SaveFlagStatus(SettingData.Flags.CorrectSofa, SettingData.LogicStatus.Clear);

        SettingData loaded = freshSettingData();
        Assert.Equal(SettingData.GameStatus.GameStart, loaded.CurrentGameStatus);
        Assert.Equal(Items.DoorPart2, loaded.BelongingItems[4]);
        Assert.Equal(ItemManager.ItemStatus.Belonging, loaded.GetItemStatus(Items.DoorPart2));
        Assert.Equal(SettingData.LogicStatus.Clear, loaded.GetFlagStatus(SettingData.Flags.CorrectSofa));
        // The file holds key, tab, value lines, the same form Play.Saved writes; here slot 4 holds
        // DoorPart2.
        Assert.Contains("Item4\tDoorPart2", File.ReadAllText(PlayerPrefs.FilePath));

        // Reset on one instance must clear the stored prefs too, since a further fresh instance
        // sees every value back at None.
        loaded.Reset();
        SettingData reset = freshSettingData();
        Assert.Equal(SettingData.GameStatus.None, reset.CurrentGameStatus);
        Assert.All(reset.BelongingItems, item => Assert.Equal(Items.None, item));
        Assert.Equal(ItemManager.ItemStatus.None, reset.GetItemStatus(Items.DoorPart2));
        Assert.Equal(SettingData.LogicStatus.None, reset.GetFlagStatus(SettingData.Flags.CorrectSofa));
    }

    [Fact]
    public void GetItemIndexFindsTheFirstSlotHoldingTheItem()
    {
        SettingData data = freshSettingData();
        data.Reset();
        data.SaveBelongingItem(0, Items.Towel);
        data.SaveBelongingItem(3, Items.Driver);
        data.SaveBelongingItem(5, Items.Driver);
        // Slots 3 and 5 both hold Driver, so the lower one wins. None gives 1 because slot 0 holds
        // Towel and Reset emptied the rest, and an item in no slot gives -1.
        Assert.Equal(3, data.GetItemIndex(Items.Driver));
        Assert.Equal(1, data.GetItemIndex(Items.None));
        Assert.Equal(-1, data.GetItemIndex(Items.Key));
    }

    [Fact]
    public void EventManagerCallsEachListenerOnceInOrderUntilRemoved()
    {
        var events = new GameObject("Events").AddComponent<EventManager>();
        var calls = new List<string>();
        EventDelegate first = go => calls.Add("first " + go.name);
        EventDelegate second = go => calls.Add("second " + go.name);
        events.AddListener(GameEventType.GetItem, first);
        events.AddListener(GameEventType.GetItem, second);
        // Adding first a second time must not add a second call, and first keeps its place ahead
        // of second.
        events.AddListener(GameEventType.GetItem, first);
        var sender = new GameObject("Sender");

        events.SendEvent(GameEventType.GetItem, sender);
        // UsedItem has no listeners, so this send adds nothing. Each listener receives the sender,
        // which is why its name appears in every entry.
        events.SendEvent(GameEventType.UsedItem, sender);
        Assert.Equal(new[] { "first Sender", "second Sender" }, calls);

        calls.Clear();
        events.RemoveListener(GameEventType.GetItem, first);
        // Removing second from UsedItem, where it was never added, leaves its GetItem registration
        // in place.
        events.RemoveListener(GameEventType.UsedItem, second);
        events.SendEvent(GameEventType.GetItem, sender);
        Assert.Equal(new[] { "second Sender" }, calls);
    }

    [Fact]
    public void ButtonManagerLocksAndUnlocksEveryRegisteredButton()
    {
        var manager = (ButtonManager)Activator.CreateInstance(typeof(ButtonManager), true);
        Button kept = new GameObject("Kept").AddComponent<Button>();
        Button removed = new GameObject("Removed").AddComponent<Button>();
        Button late = new GameObject("Late").AddComponent<Button>();
        manager.AddButton(kept);
        manager.AddButton(removed);

        manager.IsTouchEnabled = false;
        Assert.False(kept.enabled);
        // A button added while touch is off is disabled at once.
        manager.AddButton(late);
        Assert.False(late.enabled);
        manager.RemoveButton(removed);
        manager.IsTouchEnabled = true;
        Assert.True(kept.enabled);
        Assert.True(late.enabled);
        // A button removed while touch is off stays disabled when touch comes back on.
        Assert.False(removed.enabled);
    }
}
