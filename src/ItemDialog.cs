/*
 * Shows the zoomed item's picture plus action buttons for items that can be acted on. GameManager
 * sets ItemType and then reactivates the object, so OnEnable redraws through changeScreen. The
 * OpenedPaper and UsedDoorPart events change the type in place and redraw while the dialog stays
 * open.
 */
using UnityEngine;

/// <summary>
/// アイテムダイアログ制御クラス
/// </summary>
public class ItemDialog : MonoBehaviour
{
    /// <summary>
    /// アイテム画像
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Image itemImage = null;

    /// <summary>
    /// ヒントの紙ボタン
    /// </summary>
    [SerializeField]
    private HintPaperButton hintPaperButton = null;

    /// <summary>
    /// ドアパーツボタン
    /// </summary>
    [SerializeField]
    private DoorPartButton doorPartButton = null;

    /// <summary>
    /// アイテムボタン種類
    /// </summary>
    private ItemManager.ItemTypes itemType = ItemManager.ItemTypes.None;

    /// <summary>
    /// イベント管理クラス
    /// </summary>
    private EventManager eventManager = null;

    /// <summary>
    /// ダイアログの状態
    /// </summary>
    public ItemManager.ItemTypes ItemType
    {
        get { return itemType; }
        set { itemType = value; }
    }

    /// <summary>
    /// 初期処理
    /// </summary>
    private void Awake()
    {
        // Assigned in Start by name lookup. The two listeners registered there keep the dialog in
        // step with GameManager's paper and door-part changes.
        eventManager = null;
    }

    /// <summary>
    /// 開始処理
    /// </summary>
    private void Start()
    {
        // イベント管理クラス
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();

        // 関数を追加
        eventManager.AddListener(GameEventType.OpenedPaper, openedPaper);
        eventManager.AddListener(GameEventType.UsedDoorPart, usedDoorPart);
    }

    private void OnEnable()
    {
        // 画面を変更
        changeScreen();
    }

    /// <summary>
    /// 紙を開いたとき
    /// </summary>
    /// <param name="go"></param>
    private void openedPaper(GameObject go)
    {
        itemType = ItemManager.ItemTypes.OpenedPaper;
        changeScreen();
    }

    /// <summary>
    /// ドアパーツを使ったとき
    /// </summary>
    /// <param name="go"></param>
    private void usedDoorPart(GameObject go)
    {
        itemType = ItemManager.ItemTypes.DoorPart;
        changeScreen();
    }

    /// <summary>
    /// 画面を適した画面に変更する
    /// </summary>
    private void changeScreen()
    {
        // アイテム画像の反映
        if (itemType != ItemManager.ItemTypes.None)
        {
            // With ItemType None the previous sprite is kept rather than cleared.
            itemImage.sprite = SingletonMonoBehaviour<ItemManager>.Instance.GetItemImage(itemType);
        }
        // ヒントの紙ボタンの状態を更新
        hintPaperButton.gameObject.SetActive(itemType == ItemManager.ItemTypes.HintPaper);

        // ドアパーツボタンの状態を更新
        doorPartButton.gameObject.SetActive(
            itemType == ItemManager.ItemTypes.DoorPart1 ||
            itemType == ItemManager.ItemTypes.DoorPart2);

        // ドアパーツの変更
        if (itemType == ItemManager.ItemTypes.DoorPart1)
        {
            // The door part button asks for the other half: zooming DoorPart1 makes it expect
            // DoorPart2, which GameManager.useDoorPart compares with the Selected item.
            doorPartButton.ItemType = ItemManager.ItemTypes.DoorPart2;
        }
        else if (itemType == ItemManager.ItemTypes.DoorPart2)
        {
            doorPartButton.ItemType = ItemManager.ItemTypes.DoorPart1;
        }
    }
}
