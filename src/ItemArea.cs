using UnityEngine;

/// <summary>
/// アイテムエリア制御クラス
/// </summary>
public class ItemArea : BaseButton
{
    /// <summary>
    /// アイテムボタンのインデックス
    /// </summary>
    [SerializeField]
    private int itemIndex = 0;
    /// <summary>
    /// アイテムの種類
    /// </summary>
    [SerializeField]
    private ItemManager.ItemTypes item = ItemManager.ItemTypes.None;

    /// <summary>
    /// アイテムボタンのインデックス
    /// </summary>
    public int ItemIndex
    {
        // Slot index in GameManager's item buttons; must be within 0–5.
        get { return itemIndex; }
    }

    /// <summary>
    /// 獲得したいアイテムの種類
    /// </summary>
    public ItemManager.ItemTypes Item
    {
        get { return item; }
    }

    /// <summary>
    /// 開始処理
    /// </summary>
    protected override void Start()
    {
        base.Start();

        // Sound is played by clickButton itself only when the item is picked up, so automatic
        // playback is turned off.
        clickSound = SoundManager.SeTypes.SeItem;
        autoSound = false;

        // ゲーム実行関数を追加
        eventManager.AddListener(GameEventType.ShowGame, showGame);
    }

    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        // アイテムの状態を取得
        ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(item);

        // Already owned or used items ignore clicks.
        if (itemStatus == ItemManager.ItemStatus.None)
        {
            // 獲得されていない場合

            // 効果音再生
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);

            // アイテム獲得イベント送信
            eventManager.SendEvent(GameEventType.ClickItem, gameObject);

            // このオブジェクトを非表示に変更
            setEnabled();
        }
    }

    /// <summary>
    /// 表示調整
    /// </summary>
    private void setEnabled()
    {
        // データからアイテムの状態を取得
        ItemManager.ItemStatus itemStatus = Singleton<SettingData>.Instance.GetItemStatus(item);

        // Called after ClickItem has saved the item as Belonging, so the area hides itself.
        gameObject.SetActive(itemStatus == ItemManager.ItemStatus.None);
    }

    /// <summary>
    /// ゲーム表示
    /// </summary>
    /// <param name="go"></param>
    private void showGame(GameObject go)
    {
        // On ShowGame each area reappears only if its item is still unowned.
        setEnabled();
    }
}
