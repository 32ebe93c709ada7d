using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

//アプリ一覧を開く
public class MyAppButton : BaseButton {
    //Awake
    protected override void Awake() {
        base.Awake();
        //クリック音再生なし
        clickSound = SoundManager.SeTypes.SeNone;
    }

    //ボタンクリック時リスナー
    protected override void clickButton() {
        //開発者のアプリ一覧のURL
        string url = "";
#if UNITY_ANDROID
        url = "https://play.google.com/store/apps/developer?id=developer.example";
#endif
        if (url.CompareTo(string.Empty) != 0) {
            //URLを開く
            Application.OpenURL(url);
        }
    }
}

//「いいえ」ボタン
public class NoButton : BaseButton {
    //ボタンクリック時
    protected override void clickButton() {
        //ゲーム開始ダイアログを表示しないアクションを送る
        eventManager.SendEvent(GameEventType.HideResetDialog, this.gameObject);
    }
}

//「つづきからはじめる」ボタン
public class ResumeButton : BaseButton {
    //ボタンクリック時
    protected override void clickButton() {
        //「つづきからはじめる」ボタンクリックのアクションを送る
        eventManager.SendEvent(GameEventType.ShowGame, this.gameObject);
    }
}

//「サウンドボタン」
public class SoundButton : BaseButton {
#pragma warning disable 0649
    //有効状態を表すイメージ
    [SerializeField]
    private Sprite enableSprite;
    //無効状態を表すイメージ
    [SerializeField]
    private Sprite disableSprite;
#pragma warning restore 0649

    //Image
    private Image buttonImage;

    //有効状態を表すイメージ
    public Sprite EnableSprite { get { return enableSprite; } set { enableSprite = value; } }
    //無効状態を表すイメージ
    public Sprite DisableSprite { get { return disableSprite; } set { disableSprite = value; } }

    //Awake
    protected override void Awake() {
        //スーパークラスの呼び出し
        base.Awake();
        //Imageコンポーネントの取得
        buttonImage = this.GetComponent<Image>();
    }

    //Start
    protected override void Start() {
        //スーパークラスの呼び出し
        base.Start();
        SettingManager manage = Singleton<SettingManager>.Instance;
        //イメージの設定
        setImage(manage.IsSeOn);
    }

    //MonoBiheviourのクリック時
    protected override void clickButton() {
        SettingManager manage = Singleton<SettingManager>.Instance;
        //スイッチを反転
        bool toggle = !manage.IsSeOn;
        manage.IsSeOn = toggle;
        manage.Save();
        //変更したBool値でイメージを変更
        setImage(toggle);
    }

    //ボタンのイメージを有効状態と無効状態を変更する
    private void setImage(bool isSoundOn) {
        //有効状態を表示するイメージ
        Sprite newSprite = (isSoundOn) ?
            enableSprite : //引数がtrueのとき有効状態を表すイメージ
            disableSprite; //引数がfalseのとき無効状態を表すイメージ
        buttonImage.sprite = newSprite;

    }
}

//「ゲームスタート」を処理する
public class StartButton : BaseButton {
    //ボタンクリック時
    protected override void clickButton() {
        //ゲームを開始するスクリーンを決定
        GameEventType gameEvent = GameEventType.EventNone;
        //すでにプレイしたことがあるとき
        if (Singleton<SettingData>.Instance.CurrentGameStatus >= SettingData.GameStatus.GameStart) {
            //ゲーム開始のダイアログを表示するアクションを送る
            gameEvent = GameEventType.ShowResetDialog;
        }else {
            //セットアップデータ設定
            Singleton<SettingData>.Instance.SaveGameStatus(SettingData.GameStatus.GameStart);
            //ゲームを表示するアクションを送る
            gameEvent = GameEventType.ShowGame;
        }
        //アクションを送信
        eventManager.SendEvent(gameEvent, this.gameObject);
    }
}

//「はい」ボタン
public class YesButton : BaseButton {
    //ボタンクリック時
    protected override void clickButton() {
        //セットアップデータをリセットする
        Singleton<SettingData>.Instance.Reset();
        //セットアップデータを保存する
        Singleton<SettingData>.Instance.SaveGameStatus(SettingData.GameStatus.GameStart);
        //ゲームを開始するスクリーンを決定
        GameEventType gameEvent = GameEventType.ShowGame;
        //アクションを送信
        eventManager.SendEvent(gameEvent, this.gameObject);
    }
}
