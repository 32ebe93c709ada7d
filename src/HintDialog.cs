/*
 * Hint dialog with two panels: a confirmation panel shown first and a text panel shown after a
 * rewarded-ad result. The AddReward event fills the text with a hint chosen from saved progress,
 * and FailReward fills it with an error; both then swap the panels. OnEnable resets the dialog to
 * the confirmation panel, so each opening asks again before showing a hint. Messages are in
 * Japanese when the system language is Japanese and in English otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ヒントダイアログ制御クラス
/// </summary>
public class HintDialog : MonoBehaviour
{
    /// <summary>
    /// 広告表示確認
    /// </summary>
    [SerializeField]
    private GameObject confirmHintUI = null;

    /// <summary>
    /// ヒント内容
    /// </summary>
    [SerializeField]
    private GameObject hintUI = null;

    /// <summary>
    /// ヒント内容テキスト
    /// </summary>
    [SerializeField]
    private Text hintText = null;

    /// <summary>
    /// イベント管理クラス
    /// </summary>
    private EventManager eventManager = null;

    /// <summary>
    /// 開始処理
    /// </summary>
    private void Start()
    {
        // イベント管理クラス
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();

        // 関数を追加
        eventManager.AddListener(GameEventType.AddReward, showHint);
        // HintShowButton raises AddReward when the ad reports a reward and FailReward otherwise.
        // Both events carry that button as sender, which these handlers ignore.
        eventManager.AddListener(GameEventType.FailReward, showError);
    }

    /// <summary>
    /// Runs every time the dialog object is activated, including each ShowHintDialog from
    /// GameManager, so an earlier hint stays hidden until another reward arrives.
    /// </summary>
    private void OnEnable()
    {
        confirmHintUI.SetActive(true);
        hintUI.SetActive(false);
    }

    /// <summary>
    /// Chooses the hint from progress as it stands when the reward arrives, then swaps the
    /// confirmation panel for the text panel.
    /// </summary>
    private void showHint(GameObject go)
    {
        showHintMessage();
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    private void showError(GameObject go)
    {
        // The error reuses the hint text panel, and the next successful reward overwrites it.
        hintText.text = Application.systemLanguage == SystemLanguage.Japanese ?
            "広告の取得に失敗しました。" : "Failed to show help.";
        confirmHintUI.SetActive(false);
        hintUI.SetActive(true);
    }

    /// <summary>
    /// Walks the puzzle steps in a fixed order, writes the hint for the first unfinished one and
    /// returns at once. Item steps test ItemStatus None (never picked up) or not Used (not yet
    /// used), and logic steps need LogicStatus.Clear. Example: with HintPaper picked up but
    /// CorrectPosterNumber not Clear, the poster hint is shown even if later items are already
    /// held. The final escape message appears only when every check passes.
    /// </summary>
    private void showHintMessage()
    {
        // The language is read once per call; any language other than Japanese gets the English
        // text.
        bool isJapanese = Application.systemLanguage == SystemLanguage.Japanese;
        // None means the paper was never picked up. GameManager.openPaper marks it Used once
        // opened, which also passes this check.
        ItemManager.ItemStatus paperStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.HintPaper);
        // 紙を拾っていないとき
        if (paperStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "ドア付近の椅子を調べてみよう" : "Examine the chair near the door.";
            return;
        }
        // Logic steps compare the flag with Clear only, so any other LogicStatus value counts as
        // not done.
        SettingData.LogicStatus posterStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectPosterNumber);
        bool isClearedPoster = posterStatus == SettingData.LogicStatus.Clear;
        // ポスターの数字を入力していないとき
        if (!isClearedPoster)
        {
            hintText.text = isJapanese ?
                "ヒントの紙とポスターをよく見て、入力する場所を探してみよう" : "Examine the paper you have and the poster.";
            return;
        }
        // The saw counts only once it is Used, which GameManager.useHandSaw sets when the area's
        // NoItemAfterUsed is on.
        ItemManager.ItemStatus sawStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.HandSaw);
        // まだ鋸を使っていないとき
        if (sawStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "ノコギリを使う場所を探してみよう" : "Find a place to use the handsaw.";
            return;
        }
        // The water-server handle is checked twice: here only for having been picked up, and
        // later, after the sofa and driver steps, for having been used.
        ItemManager.ItemStatus handleStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.WaterServerHandle);
        // 装置の取っ手を取っていないとき
        if (handleStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "ゴミ箱を調べてみよう" : "Examine the trash can.";
            return;
        }
        ItemManager.ItemStatus vaseStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.VaseEmpty);
        // 花瓶を取っていないとき
        if (vaseStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "テーブルの上を調べてみよう" : "Examine on the table.";
            return;
        }
        // The red key has two steps: None gives the find-it hint, then any status short of Used
        // gives the use-it hint.
        ItemManager.ItemStatus redKeyStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.RedKey);
        // 赤鍵を取っていないとき
        if (redKeyStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "ドア付近にあるタンスを調べてみよう" : "Examine the drawer near the door.";
            return;
        }
        // 赤鍵を使っていないとき
        if (redKeyStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
                "赤い鍵を使う場所を探してみよう" : "Find a place to use the red key.";
            return;
        }
        // Checked only after the red key is Used, so the chair-colour hint comes after the key
        // step.
        SettingData.LogicStatus chair01Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectChairColor);
        bool isClearedChair01 = chair01Status == SettingData.LogicStatus.Clear;
        // 椅子の色を入力していないとき
        if (!isClearedChair01)
        {
            hintText.text = isJapanese ?
                "テーブルの周りをよく見て、入力する場所を探してみよう" : "Examine near the table.";
            return;
        }
        // Screwdriver progress is tracked per room through separate OpenDriverRoom flags, so the
        // same driver message appears at several points in the order.
        SettingData.LogicStatus driverRoom03Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.OpenDriverRoom03);
        bool isClearedDriverRoom03 = driverRoom03Status == SettingData.LogicStatus.Clear;
        // ドライバーを使っていないとき
        if (!isClearedDriverRoom03)
        {
            hintText.text = isJapanese ?
    "ドライバーを使う場所を探してみよう" : "Find a place to use the driver.";
            return;
        }
        // DoorPart exists only after useDoorPart combines both halves, so None here asks the
        // player to combine items.
        ItemManager.ItemStatus partStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.DoorPart);
        // ドアパーツを取っていないとき
        if (partStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "持っているアイテムを組み合わせてみよう" : "Combine items you have.";
            return;
        }
        // ドアパーツを使っていないとき
        if (partStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
                "ドアノブを使う場所を探してみよう" : "Find a place to use the door nob.";
            return;
        }
        // The sofa step comes after the door knob is Used and before the second screwdriver room.
        SettingData.LogicStatus sofaStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectSofa);
        bool isClearedSofa = sofaStatus == SettingData.LogicStatus.Clear;
        // ソファを入力していないとき
        if (!isClearedSofa)
        {
            hintText.text = isJapanese ?
                "ソファの配置をよく見て、入力する場所を探してみよう" : "Examine the arrangement of the sofa.";
            return;
        }
        // ドライバーを使っていないとき
        SettingData.LogicStatus driverRoom06Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.OpenDriverRoom06);
        bool isClearedDriverRoom06 = driverRoom06Status == SettingData.LogicStatus.Clear;
        if (!isClearedDriverRoom06)
        {
            hintText.text = isJapanese ?
    "ドライバーを使う場所を探してみよう" : "Find a place to use the driver.";
            return;
        }
        ItemManager.ItemStatus tapStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.WaterServerHandle);
        // 蛇口を使っていないとき
        if (tapStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
                "蛇口を使う場所を探してみよう" : "Find a place to use the parts you have.";
            return;
        }
        // VaseWater moves from None to held in useWater and to Used in deleteVaseWater, which
        // gives first the fill-the-vase hint and then the use-the-water hint.
        ItemManager.ItemStatus vaseWaterStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.VaseWater);
        // 水入り花瓶を取っていないとき
        if (vaseWaterStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                "花瓶に水を入れてみよう" : "Put water in the vase.";
            return;
        }
        // 水使用
        if (vaseWaterStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
                "水を使う場所を探してみよう" : "Find a place to use the water.";
            return;
        }
        // Only Used counts for the yellow key; holding it still gives the find-a-place hint.
        ItemManager.ItemStatus yellowKeyStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.YellowKey);
        // 黄鍵を使っていないとき
        if (yellowKeyStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "黄色い鍵を使う場所を探してみよう" : "Find a place to use the yellow key.";
            return;
        }
        // CorrectFlowerColor and CorrectTeaCup are two separate cup steps, with the scissors and
        // another driver room between them.
        SettingData.LogicStatus cup01Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectFlowerColor);
        bool isClearedCup01 = cup01Status == SettingData.LogicStatus.Clear;
        // カップを入力していないとき
        if (!isClearedCup01)
        {
            hintText.text = isJapanese ?
                   "ティーカップと花をよく見て、入力する場所を探してみよう" : "Examine the flowers and the teacups.";
            return;
        }
        ItemManager.ItemStatus scissorsStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Scissors);
        // ハサミを使っていないとき
        if (scissorsStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "はさみを使う場所を探してみよう" : "Find a place to use the scissors.";
            return;
        }
        SettingData.LogicStatus driverRoom07Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.OpenDriverRoom07);
        bool isClearedDriverRoom07 = driverRoom07Status == SettingData.LogicStatus.Clear;
        // ドライバーを使っていないとき
        if (!isClearedDriverRoom07)
        {
            hintText.text = isJapanese ?
    "ドライバーを使う場所を探してみよう" : "Find a place to use the driver.";
            return;
        }
        // カップを入力していないとき
        SettingData.LogicStatus cup02Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectTeaCup);
        bool isClearedCup02 = cup02Status == SettingData.LogicStatus.Clear;
        if (!isClearedCup02)
        {
            hintText.text = isJapanese ?
                   "ティーカップをよく見て、入力する場所を探してみよう" : "Examine the teacups.";
            return;
        }
        // WetTowel follows the same two-step test: None asks the player to wet the towel, and any
        // status other than Used asks where to use it.
        ItemManager.ItemStatus wetStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.WetTowel);
        // 濡れたタオルを取っていないとき
        if (wetStatus == ItemManager.ItemStatus.None)
        {
            hintText.text = isJapanese ?
                   "タオルを濡らしてみよう" : "Wet the towel.";
            return;
        }
        // 濡れたタオルを使っていないとき
        if (wetStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "濡れたタオルを使う場所を探してみよう" : "Find a place to use the wet towel.";
            return;
        }
        ItemManager.ItemStatus greenKeyStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.GreenKey);
        // 緑鍵を使っていないとき
        if (greenKeyStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "緑の鍵を使う場所を探してみよう" : "Find a place to use the green key.";
            return;
        }
        // The two house-model steps, number and then shape, are separated by the thumbtack
        // remover, a driver room and the blue key.
        SettingData.LogicStatus houseNumberStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectHouseNumber);
        bool isClearedHouseNumber = houseNumberStatus == SettingData.LogicStatus.Clear;
        // 家の数字を入力していないとき
        if (!isClearedHouseNumber)
        {
            hintText.text = isJapanese ?
    "家の模型をよく見て、入力する場所を探してみよう" : "Examine the house model.";
            return;
        }
        ItemManager.ItemStatus thumbStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.ThumbTackup);
        // 画鋲抜きを使っていないとき
        if (thumbStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "画鋲抜きを使う場所を探してみよう" : "Find a place to use the thumbtack remover.";
            return;
        }
        SettingData.LogicStatus driverRoom02Status = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.OpenDriverRoom02);
        bool isClearedDriverRoom02 = driverRoom02Status == SettingData.LogicStatus.Clear;
        // ドライバーを使っていないとき
        if (!isClearedDriverRoom02)
        {
            hintText.text = isJapanese ?
    "ドライバーを使う場所を探してみよう" : "Find a place to use the driver.";
            return;
        }
        ItemManager.ItemStatus blueKeyStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.BlueKey);
        // 青鍵を使っていないとき
        if (blueKeyStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "青い鍵を使う場所を探してみよう" : "Find a place to use the blue key.";
            return;
        }
        SettingData.LogicStatus houseShapeStatus = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.CorrectHouseShape);
        bool isClearedHouseShape = houseShapeStatus == SettingData.LogicStatus.Clear;
        // 家の形を入力していないとき
        if (!isClearedHouseShape)
        {
            hintText.text = isJapanese ?
    "家の模型と部屋に散らばった模様をよく見て、入力する場所を探してみよう" : "Examine the house models and the hints in the room.";
            return;
        }
        // The wrench is the last item step; once it is Used, only the escape message remains.
        ItemManager.ItemStatus wrenchStatus = Singleton<SettingData>.Instance.GetItemStatus(ItemManager.ItemTypes.Wrench);
        // スパナを使っていないとき
        if (wrenchStatus != ItemManager.ItemStatus.Used)
        {
            hintText.text = isJapanese ?
    "スパナを使う場所を探してみよう" : "Find a place to use the wrench.";
            return;
        }
        // Reached only when every earlier check has passed.
        hintText.text = isJapanese ?
            "鍵を使って部屋から脱出しよう" : "Escape from the room.";
    }


}
