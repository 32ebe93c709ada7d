/*
 * Shows one room screen whose picture depends on whether a given item has been used, the mirror of
 * the pick-up screens that key on status None. The sprite is recomputed from saved item status on
 * every enable. It is also recomputed when a UsedItem event from an ItemUsedArea names this item
 * while the screen is active. Two optional buttons split the states: itemButton shows only before
 * use and zoomButton only after.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Listening starts in Start through the scene object named EventManager; OnEnable does not need
/// it, so an enable that comes before Start still draws the right picture.
/// </summary>
public class RoomUsedItemManager : MonoBehaviour {
#pragma warning disable 0649
    //このスクリーンで扱うアイテム
    [SerializeField]
    protected ItemManager.ItemTypes itemType;
    //取得済みアイテムがあるときに表示するイメージ
    [SerializeField]
    protected Sprite itemOnImage;
    //取得済みアイテムがないときに表示するイメージ
    [SerializeField]
    protected Sprite itemOffImage;
    //アイテムを取得するボタン
    [SerializeField]
    protected GameObject itemButton;
    //アイテムを拡大表示するボタン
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
        //イベントマネージャを取得
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
        //取得済みアイテムを使用したときのリスナー
        eventManager.AddListener(GameEventType.UsedItem, new EventDelegate(usedItem));
    }

    //Screen Active
    void OnEnable() {
        //スクリーンの切替
        changeScreen();
    }

    //取得済みアイテムを使用したとき
    private void usedItem(GameObject go) {
        //取得済みアイテム使用時エリア
        ItemUsedArea item = go.GetComponent<ItemUsedArea>();
        //表示オブジェクトが表示しているオブジェクトの時
        if (gameObject.activeInHierarchy) {
            //使用アイテムが表示しているオブジェクトのアイテムのとき
            if (item.Item == itemType) {
                //画面切替
                changeScreen();
            }
        }
    }

    //スクリーンの切り替え
    protected virtual void changeScreen() {
        //表示するイメージ
        Sprite newSprite = GetItemSprite();

        //Imageコンポーネントを取得する
        Image screenImage = GetComponent<Image>();
        //スクリーンのイメージ変更
        screenImage.sprite = newSprite;
        //アイテム取得ボタンが設定されているとき
        if (itemButton != null) {
            //アイテム取得ボタンの表示非表示切替
            itemButton.SetActive(newSprite == itemOffImage);
        }
        //拡大ボタンが設定されているとき
        if (zoomButton != null) {
            //拡大ボタンの表示非表示切替
            zoomButton.SetActive(newSprite == itemOnImage);
        }
    }

    //アイテムのイメージを取得
    protected Sprite GetItemSprite() {
        //スクリーンに表示するアイテムのステータスを取得
        ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(itemType);
        //Sprite
        Sprite itemSprite = (itemStatus == ItemManager.ItemStatus.Used) ?
            itemOnImage : //使用済みのとき
            itemOffImage; //使用していないとき
        // Only status Used selects itemOnImage; None or any other status selects itemOffImage,
        // which also turns the item button on and the zoom button off.
        return itemSprite;
    }
}
