/*
 * Switches two optional buttons on a room screen by whether a given item has been used, without
 * changing any picture. The check runs on every enable and on each UsedItem event naming this item
 * while the screen is active.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// changeScreen reads the saved status directly, so the two buttons are always in opposite states:
/// the item button while unused, the zoom button once status is Used. Start must find the scene
/// object named EventManager.
/// </summary>
public class RoomUsedKeyManager : MonoBehaviour {
#pragma warning disable 0649
    //このスクリーンで扱うアイテム
    [SerializeField]
    protected ItemManager.ItemTypes itemType;
    //アイテム使用ボタン
    [SerializeField]
    protected GameObject itemButton;
    //拡大表示ボタン
    [SerializeField]
    protected GameObject zoomButton;
#pragma warning restore 0649

    //イベントマネージャ
    protected EventManager eventManager;

    // Awake is called at initializing
    void Awake() {
        //変数の初期化
        eventManager = null;
    }

    //Start
    protected virtual void Start() {
        //イベントマネージャを取得する
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
        //アイテム使用時のリスナー登録
        eventManager.AddListener(GameEventType.UsedItem, new EventDelegate(usedItem));
    }

    //Screen Active
    private void OnEnable() {
        //スクリーンの切替
        changeScreen();
    }

    //アイテム使用時
    private void usedItem(GameObject go) {
        //使用アイテム
        ItemUsedArea item = go.GetComponent<ItemUsedArea>();

        //このスクリーンがアクティブなとき
        if (gameObject.activeInHierarchy) {
            //使用したアイテムがこのスクリーンで扱うアイテムのとき
            if (item.Item == itemType) {
                //スクリーンの切替
                changeScreen();
            }
        }
    }

    //スクリーンの切替
    protected virtual void changeScreen() {
        //スクリーンに表示するアイテムステータスの取得
        ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(itemType);
        //アイテムボタンが設定されているとき
        if (itemButton != null) {
            //アイテムボタンの表示切替
            itemButton.SetActive(itemStatus != ItemManager.ItemStatus.Used);
        }
        //拡大ボタンが設定されているとき
        if (zoomButton != null) {
            //拡大ボタンの表示切替
            zoomButton.SetActive(itemStatus == ItemManager.ItemStatus.Used);
        }
    }
}
