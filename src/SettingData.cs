/*
 * Holds the whole saved progress: game status, inventory slots, per-item status and puzzle flags,
 * kept in PlayerPrefs as enum names. The constructor loads everything. Each Save method changes
 * one value in memory, then rewrites every key and flushes, so memory and storage stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

//Singleton初期化
public class SettingData : Singleton<SettingData> {
    //フラグ
    public enum Flags {
        //スタート画面
        Start = -1,
        //ポスターの正解する番号を押したとき(Poster)
        CorrectPosterNumber = 0,
        //椅子の正解の色に変えたとき(Paint)
        CorrectChairColor,
        //運転手部屋03を開放(Poster)
        OpenDriverRoom03,
        //ソファを正解の場所に動かしたとき(Poster)
        CorrectSofa,
        //運転手部屋06を開放(Sofa)
        OpenDriverRoom06,
        //カップの水を捨てたとき
        PourWater1,
        //カップの水を捨てたとき
        PourWater2,
        //カップの水を捨てたとき
        PourWater3,
        //カップの水を捨てたとき
        PourWater4,
        //花の色をすべて揃えたら
        CorrectFlowerColor,
        //運転手部屋07を開放(Paint)
        OpenDriverRoom07,
        //家の形を正解の形に変えたとき(Sofa)
        CorrectHouseShape,
        //運転手部屋02を開放(Sofa)
        OpenDriverRoom02,
        //正一解の番号なら表示(WindowFlower)
        CorrectHouseNumber,
        //カップに正解のものを入れる
        CorrectTeaCup,
        //フラグの数
        Max,
    }

    /// <summary>
    /// Order matters: callers test CurrentGameStatus &gt;= GameStart, so any status added after
    /// GameStart would also count as started.
    /// </summary>
    public enum GameStatus {
        //スタートしていない
        None,
        //スタートした
        GameStart,
    }

    //ロジック
    public enum LogicStatus {
        //立っていない
        None,
        //立っている
        Clear,
    }

    //コンストラクタ
    protected SettingData() {
        //読み込む
        Load();
    }

    //ゲーム進行状態
    private GameStatus currentGameStatus;
    //所持しているアイテムのリスト
    private List<ItemManager.ItemTypes> belongingItems;
    //アイテムの状態リスト
    private List<ItemManager.ItemStatus> itemStatus;
    //ロジックフラグリスト
    private List<LogicStatus> flagStatus;

    //ゲーム進行状態
    public GameStatus CurrentGameStatus {
        // Read-only; changes go through SaveGameStatus or Reset so they are written to storage.
        get {return currentGameStatus;}
    }
    //所持しているアイテムのリスト
    public List<ItemManager.ItemTypes> BelongingItems {
        get {return belongingItems;}
        // Replacing the list does not save; Save indexes it up to MAX_ITEM_NUM, so a shorter list
        // would throw there.
        set {belongingItems = value;}
    }
    //ロジックフラグリスト
    public List<LogicStatus> FlagStatus {
        get {return flagStatus;}
        // Likewise unsaved; the list needs at least Flags.Max entries for Save and for lookups by
        // flag.
        set {flagStatus = value;}
    }

    //保存
    public void Save() {
        //ゲーム進行状態を保存する
        PlayerPrefs.SetString("GameStatus", currentGameStatus.ToString());

        //所持しているアイテムのリストを保存する
        for (int i = 0; i < ItemManager.MAX_ITEM_NUM; i++) {
            // Slot i is stored as the item type's name under key Item plus i, e.g. Item0 for slot
            // 0.
            PlayerPrefs.SetString("Item" + i, belongingItems[i].ToString());
        }
        //アイテム状況を保存する
        for (int i = 0; i < (int)ItemManager.ItemTypes.MAX; i++) {
            PlayerPrefs.SetString("ItemStatus" + i, itemStatus[i].ToString());
        }
        //ロジックフラグを保存する
        for (int i = 0; i < (int)Flags.Max; i++) {
            // Flags.Start is -1 and Max is the count, so only the 15 real flags, Flag0 to Flag14,
            // are written.
            PlayerPrefs.SetString("Flag" + i, flagStatus[i].ToString());
        }
        //PlayerPrefsに保存する
        PlayerPrefs.Save();
    }

    //読み込む
    public void Load() {
        //ゲーム状態を読み込む
        string gameStatus = PlayerPrefs.GetString("GameStatus", GameStatus.None.ToString());
        // A missing key falls back to None, so a fresh install loads as not started; a stored name
        // that is not a GameStatus member makes Enum.Parse throw.
        currentGameStatus = (GameStatus)System.Enum.Parse(typeof(GameStatus), gameStatus);

        //所持しているアイテムのリスト
        belongingItems = new List<ItemManager.ItemTypes>();
        //所持しているアイテムのリストを読み込む
        for (int i = 0; i < ItemManager.MAX_ITEM_NUM; i++) {
            //保存しているリストを取得する
            string item = PlayerPrefs.GetString("Item" + i, ItemManager.ItemTypes.None.ToString());
            // An unsaved slot reads as ItemTypes.None, an empty slot; the list is rebuilt with
            // exactly MAX_ITEM_NUM entries.
            belongingItems.Add((ItemManager.ItemTypes)System.Enum.Parse(typeof(ItemManager.ItemTypes), item));
        }
        //アイテム状況のリストを読み込む
        itemStatus = new List<ItemManager.ItemStatus>();
        for (int i = 0; i < (int)ItemManager.ItemTypes.MAX; i++) {
            //保存しているリストを取得する
            string status = PlayerPrefs.GetString("ItemStatus" + i, ItemManager.ItemStatus.None.ToString());
            itemStatus.Add((ItemManager.ItemStatus)System.Enum.Parse(typeof(ItemManager.ItemStatus), status));
        }
        //ロジックフラグを読み込む
        flagStatus = new List<LogicStatus>();
        for (int i = 0; i < (int)Flags.Max; i++) {
            //保存しているリストを取得する
            string status = PlayerPrefs.GetString("Flag"+ i, LogicStatus.None.ToString());
            flagStatus.Add((LogicStatus)System.Enum.Parse(typeof(LogicStatus), status));
        }
    }

    //データの削除
    public void Reset() {
        //ゲーム進行状態を初期化
        currentGameStatus = GameStatus.None;
        //所持しているアイテムのリストを削除する
        for (int i = 0; i < ItemManager.MAX_ITEM_NUM; i++) {
            // Clears in place rather than reallocating, so the lists keep their lengths and the
            // following Save finds every index.
            belongingItems[i] = ItemManager.ItemTypes.None;
        }
        //アイテム状況のリストを削除する
        for (int i = 0; i < (int)ItemManager.ItemTypes.MAX; i++) {
            itemStatus[i] = ItemManager.ItemStatus.None;
        }
        //ロジックフラグを削除する
        for (int i = 0; i < (int)Flags.Max; i++) {
            flagStatus[i] = LogicStatus.None;
        }

        //保存
        Save();
    }

    //ゲーム進行状態を保存
    public void SaveGameStatus(GameStatus status) {
        //ゲーム状態を変更
        currentGameStatus = status;
        //保存する
        Save();
    }

    //所持アイテムを保存する
    public void SaveBelongingItem(int index, ItemManager.ItemTypes type) {
        //アイテムを変更
        belongingItems[index] = type;
        //保存する
        Save();
    }

    //アイテム状況を保存する
    public void SaveItemStatus(ItemManager.ItemTypes type, ItemManager.ItemStatus status) {
        //アイテム状況を変更
        itemStatus[(int)type] = status;
        //保存する
        Save();
    }
    //アイテム状況を取得
    public ItemManager.ItemStatus GetItemStatus(ItemManager.ItemTypes type) {
        // Indexes by the enum's integer value, matching how Load filled the list; a value outside
        // 0 to MAX-1 throws.
        return itemStatus[(int)type];
    }
    //所持アイテムリストからアイテムを取得
    public int GetItemIndex(ItemManager.ItemTypes type) {
        int index = -1;
        for (int i = 0; i < belongingItems.Count; i++) {
            // The first match wins, so with duplicates the lowest slot is returned; passing
            // ItemTypes.None finds the first empty slot, e.g. slots [X, None, None] give 1, and no
            // match leaves -1.
            if (type == belongingItems[i]) {
                index = i;
                break;
            }
        }
        return index;
    }

    //ロジックフラグの保存
    public void SaveFlagStatus(Flags flagType, LogicStatus status) {
        //ロジックフラグを変更する
        flagStatus[(int)flagType] = status;
        //保存する
        Save();
    }
    //ロジックフラグの取得
    public LogicStatus GetFlagStatus(Flags flagType) {
        // Flags.Start is -1 and has no entry, so asking for it throws instead of returning a
        // status.
        return flagStatus[(int)flagType];
    }
}
