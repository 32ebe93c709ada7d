/*
 * Shows one room screen whose picture depends on whether a given item has been picked up yet. The
 * sprite is recomputed from the saved item status each time the screen is enabled. It is
 * recomputed again when a GetItem event names this screen's item while the screen is active. The
 * pick-up button, if assigned, is visible only while the not-yet-taken picture shows.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Start finds the scene object named EventManager, so that object must exist before GetItem events
/// can reach this screen; OnEnable does not use it.
/// </summary>
public class RoomGetItemManager : MonoBehaviour {
#pragma warning disable 0649
    //このスクリーンで扱うアイテム
    [SerializeField]
    protected ItemManager.ItemTypes itemType;
    //アイテムがあるときに表示するイメージ
    [SerializeField]
    protected Sprite itemOnImage;
    //アイテムがないときに表示するイメージ
    [SerializeField]
    protected Sprite itemOffImage;
    //アイテムを取得するボタン
    [SerializeField]
    protected GameObject itemButton;
#pragma warning restore 0649

    //イベントマネージャ
    protected EventManager eventManager;

	// Awake is called at initializing
	void Awake () {
        //変数の初期化
        eventManager = null;
	}

    //Start
    protected virtual void Start() {
        //イベントマネージャを取得
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
        //アイテムを取得したときのリスナー登録
        eventManager.AddListener(GameEventType.GetItem, new EventDelegate(GetItem));
    }

    //Screen Active
    private void OnEnable () {
        //スクリーンの切替
        ChangeScreen();
	}

    //アイテムを取得したとき
    private void GetItem(GameObject go) {
        //アイテム取得エリアを取得する
        ItemArea item = go.GetComponent<ItemArea>();
        //このスクリーンがアクティブなとき
        if (gameObject.activeInHierarchy) {
            //取得したアイテムがこのスクリーンのアイテムタイプのとき
            if (item.Item == itemType) {
                //スクリーンの切替
                ChangeScreen();
            }
        }
    }

    //Screen変更
    protected virtual void ChangeScreen() {
        //表示するイメージ
        Sprite newSprite = GetItemSprite();

        //Imageコンポーネントを取得する
        Image screenImage = GetComponent<Image>();
        //スクリーンのイメージ変更
        screenImage.sprite = newSprite;
        //アイテム取得ボタンが設定されているとき
        if (itemButton != null) {
            //アイテム取得ボタンの表示非表示切替
            itemButton.SetActive(newSprite == itemOnImage);
        }
    }

    //アイテムイメージの取得
    protected Sprite GetItemSprite() {
        //スクリーンに表示するアイテムステータスの取得
        ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(itemType);
        //Sprite
        Sprite itemSprite = (itemStatus == ItemManager.ItemStatus.None) ?
            itemOnImage : //まだアイテムが手に入っていないとき
            itemOffImage; //すでに取得済みのとき
        // Status None means the item is still here and gives itemOnImage; any other saved status
        // gives itemOffImage and hides the pick-up button.
        return itemSprite;
    }
}
