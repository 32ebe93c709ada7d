using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One cup screen bound to a logic flag. A click sends UseTeaCup with this cup. UpTeaCup and
/// PourTeaCup events carry a cup, and each active cup compares flags so only the matching one
/// reacts. The dish state is not saved and resets to down, with its picture, on every enable;
/// pouring saves the flag as Clear.
/// </summary>
public class TeaCupManager : BaseButton {
#pragma warning disable 0649
    //ロジックフラグ
    [SerializeField]
    private SettingData.Flags logicFlag;
    //スクリーンイメージ
    [SerializeField]
    private Image screenImage;
    //アイテムが手に入ったときのイメージ
    [SerializeField]
    private Sprite itemOnImage;
    //アイテムをつかんだ時のイメージ
    [SerializeField]
    private Sprite itemOffImage;
    //カップから皿をあげたときのイメージ
    [SerializeField]
    private Sprite dishImage;
#pragma warning restore 0649

    //皿をあげたかどうかのフラグ
    private bool isDishUp = false;

    //ロジックフラグ
    public SettingData.Flags LogicFlag {
        get {return logicFlag;}
    }

    //Start
    protected override void Start () {
        base.Start();
        //クリック音
        clickSound = SoundManager.SeTypes.SeWater;
        //変数の初期化
        isDishUp = false;
        //クリック時の音声を再生しない
        autoSound = false;
        //アクションのリスナーを登録
        eventManager.AddListener(GameEventType.UpTeaCup, new EventDelegate(upTeaCup));
        eventManager.AddListener(GameEventType.PourTeaCup, new EventDelegate(pourTeaCup));
    }

    //Screen active
    void OnEnable() {
        //皿をあげたかどうか
        isDishUp = false;
        // The picture follows the dish down.
        screenImage.sprite = getItemImage();
    }

    //ボタンクリック時
    protected override void clickButton() {
        //ボタンクリック時のアクションを送る
        eventManager.SendEvent(GameEventType.UseTeaCup, this.gameObject);
    }

    //皿を上げる
    private void upTeaCup(GameObject go) {
        //SEを再生する
        SoundManager.Instance.PlaySe(SoundManager.SeTypes.SeItem);
        //Componentを取得する
        TeaCupManager tea = go.GetComponent<TeaCupManager>();
        //このスクリーンがアクティブなとき
        if (this.gameObject.activeInHierarchy) {
            //このスクリーンのロジックフラグと上げてほしかったロジックフラグが一致した時
            if (tea.logicFlag == this.logicFlag) {
                //皿をあげたかどうかの反転
                isDishUp = !isDishUp;
                //スクリーンのイメージ変更
                screenImage.sprite = (isDishUp) ?
                    dishImage :
                    getItemImage();
            }
        }
    }

    //カップの水を捨てる
    private void pourTeaCup(GameObject go) {
        //Componentを取得する
        TeaCupManager tea = go.GetComponent<TeaCupManager>();
        //このスクリーンがアクティブなとき
        if (gameObject.activeInHierarchy) {
            //このスクリーンのロジックフラグと上げてほしかったロジックフラグが一致した時
            if (tea.logicFlag == logicFlag) {
                //SEを再生する
                SoundManager.Instance.PlaySe(SoundManager.SeTypes.SeWater);
                //ロジックフラグを保存する
                Singleton<SettingData>.Instance.SaveFlagStatus(logicFlag , SettingData.LogicStatus.Clear);
                //スクリーンのイメージ変更
                screenImage.sprite = getItemImage();
                //全てのロジックフラグを取得する
                SettingData.LogicStatus water1 = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater1);
                // All four pour flags are read from saved data, so cups poured on earlier visits
                // count. Whichever pour completes the set sends DeleteVaseWater, and pouring a
                // cleared cup again while all four are Clear sends it again.
                SettingData.LogicStatus water2 = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater2);
                SettingData.LogicStatus water3 = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater3);
                SettingData.LogicStatus water4 = Singleton<SettingData>.Instance.GetFlagStatus(SettingData.Flags.PourWater4);
                //全てのロジックフラグがクリアしていたとき
                if (water1 == SettingData.LogicStatus.Clear &&
                   water2 == SettingData.LogicStatus.Clear &&
                   water3 == SettingData.LogicStatus.Clear &&
                   water4 == SettingData.LogicStatus.Clear) {
                    //花瓶の水削除
                    eventManager.SendEvent(GameEventType.DeleteVaseWater, this.gameObject);
                }
            }
        }
    }

    //スクリーンに表示するアイテムのイメージを取得する
    private Sprite getItemImage() {
        //スクリーンに表示するアイテムのステータスを取得
        SettingData.LogicStatus itemStatus = Singleton<SettingData>.Instance.GetFlagStatus(logicFlag);
        //Sprite
        Sprite itemSprite = (itemStatus == SettingData.LogicStatus.Clear) ?
            itemOnImage : //ロジックフラグが立っているとき
            itemOffImage; //ロジックフラグが立っていないとき
        // Clear gives itemOnImage, otherwise itemOffImage; lowering the dish uses this to restore
        // the view.
        return itemSprite;
    }
}
