/*
 * An inventory slot for a door part. A click sends UseDoorPart only when SettingData reports the
 * part as Belonging. The item sound waits until a UsedDoorPart event names this button.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorPartButton : BaseButton
{
    private ItemManager.ItemTypes  itemType;

    /// <summary>
    /// アイテムタイプ
    /// </summary>
    public ItemManager.ItemTypes ItemType
    {
        get { return itemType; }
        set { itemType = value; }
    }

    protected override void Start()
    {
        base.Start();

        clickSound = SoundManager.SeTypes.SeItem;
        // Turned off so that OnClickButton plays no sound on click. The sound waits for
        // usedDoorPart, so a click on a part that is not held stays silent.
        autoSound = false;

        eventManager.AddListener(GameEventType.UsedDoorPart, usedDoorPart);
    }
    
    // ボタン押された処理
    protected override void clickButton()
    {
        var status = Singleton<SettingData>.Instance.GetItemStatus(itemType);
        if (status == ItemManager.ItemStatus.Belonging)
        {
            eventManager.SendEvent(GameEventType.UseDoorPart, gameObject);
        }
    }

    /// <summary>
    /// Every DoorPartButton listens; only the one whose part was used plays the sound.
    /// </summary>
    private void usedDoorPart(GameObject go)
    {
        if (go == gameObject)
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
    }
}
