/*
 * Runs the game screen. Start finds the scene's EventManager and registers a private handler for
 * each GameEventType, and the handlers read a component (ItemButton, ArrowButton, ZoomArea,
 * ItemArea, ItemUsedArea, DoorPartButton or TeaCupManager) from the sender GameObject. Navigation
 * keeps one Room active and shows an arrow only when the current room has a neighbour in that
 * direction. Inventory changes are written to the shared Singleton<SettingData> slot and item
 * status first, then copied to the matching ItemButton, so saved progress and the item bar agree.
 * Item use compares an area's required item with the button in Selected state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム内のイベント管理クラス
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// ボタンのリスト
    /// </summary>
    [SerializeField]
    private List<ItemButton> itemButtons = null;

    /// <summary>
    /// 左矢印ボタン
    /// </summary>
    [SerializeField]
    private GameObject leftArrowButton = null;

    /// <summary>
    /// 下矢印ボタン
    /// </summary>
    [SerializeField]
    private GameObject downArrowButton = null;

    /// <summary>
    /// 右矢印ボタン
    /// </summary>
    [SerializeField]
    private GameObject rightArrowButton = null;

    /// <summary>
    /// アイテムダイアログ
    /// </summary>
    [SerializeField]
    private ItemDialog itemDialog = null;

    /// <summary>
    /// ヒントダイアログ
    /// </summary>
    [SerializeField]
    private GameObject hintDialog = null;

    /// <summary>
    /// クリアダイアログ
    /// </summary>
    [SerializeField]
    private GameObject clearDialog = null;

    /// <summary>
    /// Starting room. showGame passes it to moveRoom, so each ShowGame event puts the view back in
    /// this room and sets the arrows from its neighbours.
    /// </summary>
    [SerializeField]
    private Room initRoom = null;

    /// <summary>
    /// イベント管理クラス
    /// </summary>
    private EventManager eventManager = null;

    /// <summary>
    /// 現在の部屋
    /// </summary>
    private Room currentRoom = null;

    /// <summary>
    /// 初期処理
    /// </summary>
    private void Awake()
    {
        // The reference stays null until Start finds the object named EventManager. The handlers
        // are also registered there, so none of them can run before the lookup.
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
        eventManager.AddListener(GameEventType.ShowGame, showGame);
        // Registration happens once in Start. Each handler receives the GameObject that raised the
        // event, so the sender decides which component the handler will find.
        eventManager.AddListener(GameEventType.SelectItem, selectItem);
        eventManager.AddListener(GameEventType.ClickArrow, clickArrow);
        eventManager.AddListener(GameEventType.ClickZoom, clickZoom);
        eventManager.AddListener(GameEventType.ClickItem, clickItem);
        eventManager.AddListener(GameEventType.UseItem, useItem);
        eventManager.AddListener(GameEventType.UseKey, useKey);
        eventManager.AddListener(GameEventType.ExitItemDialog, exitItemDialog);
        eventManager.AddListener(GameEventType.OpenPaper, openPaper);
        eventManager.AddListener(GameEventType.UseHandSaw, useHandSaw);
        eventManager.AddListener(GameEventType.UseDoorPart, useDoorPart);
        eventManager.AddListener(GameEventType.UseWater, useWater);
        eventManager.AddListener(GameEventType.UseTeaCup, useTeaCup);
        eventManager.AddListener(GameEventType.DeleteVaseWater, deleteVaseWater);
        eventManager.AddListener(GameEventType.ShowHintDialog, showHintDialog);
        eventManager.AddListener(GameEventType.HideHintDialog, hideHintDialog);
    }


    /// <summary>
    /// ゲーム表示
    /// GameEventType.ShowGameの場合に呼ばれる
    /// </summary>
    /// <param name="go">送信者</param>
    private void showGame(GameObject go)
    {
        // ダイアログを非表示にする
        itemDialog.gameObject.SetActive(false);
        // Both dialogs are hidden on each ShowGame, but the hint dialog keeps whatever state it
        // had.
        clearDialog.SetActive(false);

        // 矢印ボタンを表示する
        rightArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
        // Only interactable is restored here. Whether each arrow is visible at all is decided
        // afterwards by moveRoom, from the start room's neighbours.
        downArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
        leftArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // アイテムの初期化
        for (int i = 0; i < ItemManager.MAX_ITEM_NUM; i++)
        {
            // Slot i of the saved BelongingItems fills button i, so itemButtons must list at least
            // ItemManager.MAX_ITEM_NUM buttons in slot order. Emptied slots hold ItemTypes.None,
            // which the handlers below also write when an item is used up.
            ItemManager.ItemTypes type = Singleton<SettingData>.Instance.BelongingItems[i];
            itemButtons[i].SetItem(type);
        }

        // 部屋の初期化
        moveRoom(initRoom);
    }

    /// <summary>
    /// Closes the item dialog from outside selectItem. The first button found in Zoomed state
    /// returns to None, all three arrows become clickable again and the dialog is hidden; the loop
    /// stops at that first match.
    /// </summary>
    private void exitItemDialog(GameObject go)
    {
        // ボタンを非選択状態に変更
        foreach (var button in itemButtons)
        {
            if (button.GetStatus() == ItemButton.ButtonStatus.Zoomed)
            {
                button.SetStatus(ItemButton.ButtonStatus.None);
                break;
            }
        }

        rightArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
        downArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
        leftArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // ダイアログを非表示に戻す
        itemDialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each tap moves the tapped button from None to Selected to Zoomed and back to None. Entering
    /// Zoomed opens the item dialog for that button's item and locks the arrows, and leaving Zoomed
    /// unlocks them and hides the dialog. The loop afterwards settles every other button.
    /// </summary>
    private void selectItem(GameObject go)
    {
        // The sender must be an item button, and its Type is what the dialog will show.
        ItemButton eventButton = go.GetComponent<ItemButton>();

        // ボタンを選択状態に変更
        switch (eventButton.GetStatus())
        {
            case ItemButton.ButtonStatus.None:
                eventButton.SetStatus(ItemButton.ButtonStatus.Selected);
                break;
            case ItemButton.ButtonStatus.Selected:
                // ItemDialog redraws in OnEnable, so it is deactivated first and reactivated only
                // after ItemType is set. Calling SetActive(true) on a dialog that is already
                // active would not run OnEnable, so the previous item's screen would stay.
                eventButton.SetStatus(ItemButton.ButtonStatus.Zoomed);
                // ダイアログを非表示に変更 (状態を更新するため)
                itemDialog.gameObject.SetActive(false);
                // アイテムのタイプを指定
                itemDialog.ItemType = eventButton.Type;
                // The arrows stay locked while the dialog is open, so the room cannot change under
                // it. exitItemDialog and the Zoomed case below unlock them.
                rightArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                downArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                leftArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                // ダイアログを表示
                itemDialog.gameObject.SetActive(true);
                break;
            case ItemButton.ButtonStatus.Zoomed:
                // ダイアログを非表示に変更
                eventButton.SetStatus(ItemButton.ButtonStatus.None);
                rightArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
                downArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
                leftArrowButton.gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
                itemDialog.gameObject.SetActive(false);
                break;
        }
        // 他のボタンを非選択状態に変更
        foreach (var button in itemButtons)
        {
            if (button != eventButton)
            {
                // Example: with A Zoomed, tapping B from None makes B Selected while A stays
                // Zoomed and keeps its dialog open. Tapping B again zooms B and resets A to None.
                // Every other Selected button drops to None, so after this loop at most one button
                // is Selected, which is the one getSelectedItem returns.
                ItemButton.ButtonStatus status = ItemButton.ButtonStatus.None;
                // ダイアログ表示中ならボタンを拡大状態に変更
                if (button.GetStatus() == ItemButton.ButtonStatus.Zoomed &&
                    eventButton.GetStatus() != ItemButton.ButtonStatus.Zoomed)
                {
                    status = ItemButton.ButtonStatus.Zoomed;
                }
                button.SetStatus(status);
            }
        }
    }

    /// <summary>
    /// 部屋の変更
    /// </summary>
    /// <param name="directionRoom">変更部屋</param>
    private void moveRoom(Room directionRoom)
    {
        // currentRoom is null only before the first move, which showGame makes with initRoom.
        if (currentRoom != null)
        {
            // 現在の部屋を非表示にする
            currentRoom.gameObject.SetActive(false);
        }
        // directionRoom is used without a null check, so callers must pass a room. clickArrow
        // returns early when the neighbour is missing, while clickZoom passes
        // ZoomArea.DestinationRoom as it is.
        currentRoom = directionRoom;
        // 部屋を表示する
        currentRoom.gameObject.SetActive(true);

        // 矢印ボタンの表示調整
        leftArrowButton.SetActive(currentRoom.LeftRoom != null);
        // Arrows are shown per neighbour: a room whose only neighbour is RightRoom shows just the
        // right arrow. This SetActive is separate from the interactable flag that the dialog
        // handlers toggle.
        downArrowButton.SetActive(currentRoom.DownRoom != null);
        rightArrowButton.SetActive(currentRoom.RightRoom != null);
    }
    /// <summary>
    /// 矢印ボタンクリック
    /// </summary>
    /// <param name="go"></param>
    private void clickArrow(GameObject go)
    {
        // The sender's ArrowButton says which neighbour of the current room to move to.
        ArrowButton arrowButton = go.GetComponent<ArrowButton>();

        Room directionRoom = null;
        switch (arrowButton.ArrowDirection)
        {
            case ArrowButton.Directions.Left:
                directionRoom = currentRoom.LeftRoom;
                break;
            case ArrowButton.Directions.Right:
                directionRoom = currentRoom.RightRoom;
                break;
            case ArrowButton.Directions.Down:
                directionRoom = currentRoom.DownRoom;
                break;
        }

        // directionRoom stays null when that neighbour is unset or when the direction matches none
        // of the three cases. Returning here keeps null from reaching moveRoom.
        if (directionRoom == null)
        {
            return;
        }

        // 部屋を移動
        moveRoom(directionRoom);
    }

    /// <summary>
    /// 拡大エリアクリック
    /// </summary>
    /// <param name="go"></param>
    private void clickZoom(GameObject go)
    {
        // The zoom area names its destination room directly, with no neighbour lookup.
        ZoomArea zoomArea = go.GetComponent<ZoomArea>();

        // 移動先の部屋に移動
        moveRoom(zoomArea.DestinationRoom);
    }

    /// <summary>
    /// アイテムエリアクリック
    /// </summary>
    /// <param name="go"></param>
    private void clickItem(GameObject go)
    {
        // The ItemArea supplies both the item and the slot it goes into, so the slot comes from
        // scene data rather than from a search for a free slot.
        ItemArea itemArea = go.GetComponent<ItemArea>();

        // アイテムをデータに保存
        Singleton<SettingData>.Instance.SaveBelongingItem(itemArea.ItemIndex, itemArea.Item);
        // ItemArea checks this status against None before sending ClickItem and also uses it to
        // hide itself, so the same area cannot give the item twice.
        Singleton<SettingData>.Instance.SaveItemStatus(itemArea.Item, ItemManager.ItemStatus.Belonging);

        // アイテムボタンのアイテム取得
        itemButtons[itemArea.ItemIndex].SetItem(itemArea.Item);

        // アイテム獲得エフェクト再生
        eventManager.SendEvent(GameEventType.GetItem, go);
    }

    /// <summary>
    /// 選択済みアイテムを取得
    /// </summary>
    /// <returns>アイテム種類</returns>
    private ItemManager.ItemTypes getSelectedItem()
    {
        // Returns the Type of the first button in Selected state, or ItemTypes.None when there is
        // none. A Zoomed button does not count, so an item open in the dialog is not treated as
        // selected.
        ItemManager.ItemTypes itemType = ItemManager.ItemTypes.None;

        // 選択済みのボタンを検索
        foreach (var button in itemButtons)
        {
            if (button.GetStatus() == ItemButton.ButtonStatus.Selected)
            {
                itemType = button.Type;
                break;
            }
        }
        return itemType;
    }



    /// <summary>
    /// アイテム使用エリアクリック
    /// </summary>
    /// <param name="go"></param>
    private void useItem(GameObject go)
    {
        // Runs only when the selected item equals the area's required item; otherwise nothing is
        // saved and no event is sent.
        ItemUsedArea usedArea = go.GetComponent<ItemUsedArea>();
        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        // 使用可能アイテムかチェック
        if (usedArea.Item == itemType)
        {
            // ボタン初期化
            int index = Singleton<SettingData>.Instance.GetItemIndex(usedArea.Item);
            // NoItemAfterUsed consumes the item: its slot, found by GetItemIndex from the saved
            // belongings, is cleared and the item is marked Used. Without the flag the item stays
            // held and only the UsedItem event follows.
            if (usedArea.NoItemAfterUsed)
            {
                // アイテムを変更
                Singleton<SettingData>.Instance.SaveBelongingItem(index, ItemManager.ItemTypes.None);
                Singleton<SettingData>.Instance.SaveItemStatus(usedArea.Item, ItemManager.ItemStatus.Used);
                itemButtons[index].SetItem(ItemManager.ItemTypes.None);
            }
            // アイテム使用イベント送信
            eventManager.SendEvent(GameEventType.UsedItem, go);
        }
    }

    /// <summary>
    /// 鍵使用エリアクリック
    /// </summary>
    /// <param name="go"></param>
    private void useKey(GameObject go)
    {
        // Does the same match as useItem but never clears the slot or changes the item status. The
        // key stays held and only UsedItem is sent.
        ItemUsedArea usedArea = go.GetComponent<ItemUsedArea>();
        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        // 使用可能アイテムかチェック
        if (usedArea.Item == itemType)
        {
            // アイテム使用イベント送信
            eventManager.SendEvent(GameEventType.UsedItem, go);
        }
    }

    /// <summary>
    /// 紙を開く
    /// </summary>
    /// <param name="go"></param>
    private void openPaper(GameObject go)
    {
        // ボタンを初期化
        int buttonIndex = 0;
        // データを変更
        Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.None);
        // Slot 0 is used whatever slot the hint paper sits in. The slot is cleared and HintPaper
        // is marked Used, then OpenedPaper is stored there as Belonging, and the OpenedPaper event
        // makes ItemDialog switch its picture.
        Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.HintPaper, ItemManager.ItemStatus.Used);
        // ボタン変更
        itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.None);

        // ボタンを変更
        Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.OpenedPaper);
        Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.OpenedPaper, ItemManager.ItemStatus.Belonging);
        // ボタン変更
        itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.OpenedPaper);

        // 紙を開くイベント送信
        eventManager.SendEvent(GameEventType.OpenedPaper, go);
    }

    /// <summary>
    /// のこぎりエリア使用クリック
    /// </summary>
    /// <param name="go"></param>
    private void useHandSaw(GameObject go)
    {
        // Does the same match and optional consumption as useItem, then gives DoorPart1 in slot 0.
        // The slot 0 write happens whether or not the saw was consumed.
        ItemUsedArea usedArea = go.GetComponent<ItemUsedArea>();
        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        // 使用可能アイテムかチェック
        if (usedArea.Item == itemType)
        {
            // ボタン初期化
            int index = Singleton<SettingData>.Instance.GetItemIndex(usedArea.Item);
            if (usedArea.NoItemAfterUsed)
            {
                // アイテムを変更
                Singleton<SettingData>.Instance.SaveBelongingItem(index, ItemManager.ItemTypes.None);
                Singleton<SettingData>.Instance.SaveItemStatus(usedArea.Item, ItemManager.ItemStatus.Used);
                itemButtons[index].SetItem(ItemManager.ItemTypes.None);
            }

            // ボタン変更
            // ボタンを初期化
            int buttonIndex = 0;
            // ボタンを変更
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.DoorPart1);
            // DoorPart1 goes into slot 0, the slot that useDoorPart later clears together with
            // slot 4.
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.DoorPart1, ItemManager.ItemStatus.Belonging);
            // ボタン変更
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.DoorPart1);

            // アイテム使用イベント送信
            eventManager.SendEvent(GameEventType.UsedItem, go);
        }
    }
    /// <summary>
    /// ドアパーツ使用クリック
    /// </summary>
    /// <param name="go"></param>
    private void useDoorPart(GameObject go)
    {
        // The DoorPartButton lives in ItemDialog, which sets its ItemType to the other half of the
        // zoomed part. Zooming DoorPart1 sets it to DoorPart2, so combining succeeds only while
        // DoorPart2 is the Selected item, and the other way round.
        DoorPartButton usedButton = go.GetComponent<DoorPartButton>();
        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        // 使用可能アイテムかチェック
        if (itemType == usedButton.ItemType)
        {
            // ボタン変更
            // ボタンを初期化
            int buttonIndex = 0;
            // Both halves are removed from the fixed slots 0 and 4 and marked Used, then the
            // combined DoorPart is stored in slot 0. UsedDoorPart then makes ItemDialog show the
            // combined part.
            int removeIndex = 4;
            // ボタンを変更
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.None);
            Singleton<SettingData>.Instance.SaveBelongingItem(removeIndex, ItemManager.ItemTypes.None);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.DoorPart1, ItemManager.ItemStatus.Used);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.DoorPart2, ItemManager.ItemStatus.Used);
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.None);
            itemButtons[removeIndex].SetItem(ItemManager.ItemTypes.None);

            // ドアノブを変更
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.DoorPart);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.DoorPart, ItemManager.ItemStatus.Belonging);
            // ボタン変更
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.DoorPart);

            // アイテム使用イベント送信
            eventManager.SendEvent(GameEventType.UsedDoorPart, go);
        }
    }

    /// <summary>
    /// 水使用エリアクリック
    /// </summary>
    /// <param name="go"></param>
    private void useWater(GameObject go)
    {
        // This default event is sent, with no change to the inventory, when the selected item is
        // neither VaseEmpty nor Towel.
        GameEventType eventType = GameEventType.Watered;

        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        // The empty vase in slot 2 becomes VaseWater in the same slot, and the event becomes
        // WateredWithVase.
        if (itemType == ItemManager.ItemTypes.VaseEmpty)
        {
            // 花瓶用
            // ボタンを初期化
            int buttonIndex = 2;
            // 花瓶消去
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.None);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.VaseEmpty, ItemManager.ItemStatus.Used);
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.None);

            // 水入り花瓶追加
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.VaseWater);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.VaseWater, ItemManager.ItemStatus.Belonging);
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.VaseWater);
            eventType = GameEventType.WateredWithVase;
        }
        else if (itemType == ItemManager.ItemTypes.Towel)
        {
            // タオルを湿らせる

            // ボタンを初期化
            int buttonIndex = 0;
            // タオルを消去
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.None);
            // The towel in slot 0 is swapped for WetTowel, in the same clear-then-store order as
            // the vase branch.
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.Towel, ItemManager.ItemStatus.Used);
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.None);

            // 湿ったタオルを追加
            Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.WetTowel);
            Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.WetTowel, ItemManager.ItemStatus.Belonging);
            itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.WetTowel);
            eventType = GameEventType.WateredWithTowel;
        }

        // 水使用イベント送信
        eventManager.SendEvent(eventType, go);
    }

    /// <summary>
    /// ティーカップ使用クリック
    /// </summary>
    /// <param name="go"></param>
    private void useTeaCup(GameObject go)
    {
        // UpTeaCup is sent unless VaseWater is selected and this cup's flag is not yet Clear; in
        // that case PourTeaCup is sent.
        GameEventType eventType = GameEventType.UpTeaCup;
        // 選択アイテム名取得
        ItemManager.ItemTypes itemType = getSelectedItem();

        if (itemType == ItemManager.ItemTypes.VaseWater)
        {
            // 水入り花瓶を持っているとき
            TeaCupManager cupManager = go.GetComponent<TeaCupManager>();
            // The sender's TeaCupManager names the SettingData flag for this cup. Once that flag
            // is Clear, selecting the water vase no longer pours.
            SettingData.LogicStatus tempStatus = Singleton<SettingData>.Instance.GetFlagStatus(cupManager.LogicFlag);
            // 未クリアの時
            if (tempStatus != SettingData.LogicStatus.Clear)
            {
                // カップに注ぐ
                eventType = GameEventType.PourTeaCup;
            }
        }

        // ティーカップ使用イベント送信
        eventManager.SendEvent(eventType, go);
    }

    /// <summary>
    /// 水入り花瓶消去
    /// </summary>
    /// <param name="go"></param>
    private void deleteVaseWater(GameObject go)
    {
        // ボタンを初期化
        int buttonIndex = 2;
        // 水入り花瓶消去
        Singleton<SettingData>.Instance.SaveBelongingItem(buttonIndex, ItemManager.ItemTypes.None);
        // Empties slot 2, where useWater stored VaseWater, and marks VaseWater Used. HintDialog
        // treats VaseWater as Used to mean the water step is done.
        Singleton<SettingData>.Instance.SaveItemStatus(ItemManager.ItemTypes.VaseWater, ItemManager.ItemStatus.Used);
        itemButtons[buttonIndex].SetItem(ItemManager.ItemTypes.None);
    }

    /// <summary>
    /// ヒント覧ダイアログ表示
    /// </summary>
    /// <param name="go"></param>
    private void showHintDialog(GameObject go)
    {
        // Shows the hint dialog. HintDialog.OnEnable resets it to its confirmation panel each
        // time.
        hintDialog.SetActive(true);
    }

    /// <summary>
    /// ヒント覧ダイアログ非表示
    /// </summary>
    /// <param name="go"></param>
    private void hideHintDialog(GameObject go)
    {
        // Hides the dialog object. Its panels are reset on the next show, not here.
        hintDialog.SetActive(false);
    }
}
