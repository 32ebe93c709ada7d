/*
 * Switches among the start screen, the restart dialog and the game screen in response to four
 * events. Start shows only the start screen and then subscribes the handlers. Each handler sets
 * all three panels at once, so the result never depends on which panel was visible before. The
 * dialog is always shown on top of the start screen, never over the game.
 */
using UnityEngine;

/// <summary>
/// All three panels must be assigned and a scene object named EventManager must exist, or Start
/// fails. showTitle and hideResetDialog leave the same state, start screen only, while ShowGame
/// hides both the start screen and the dialog.
/// </summary>
public class ScreenManager : MonoBehaviour {
#pragma warning disable 0649
    //スタートスクリーン
    [SerializeField]
    private GameObject startScreen;
    //続きからはじめるダイアログ
    [SerializeField]
    private GameObject resetDialog;
    //ゲームスクリーン
    [SerializeField]
    private GameObject gameScreen;
#pragma warning restore 0649

    //イベントマネージャ
    private EventManager eventManager;

    // Awake is called at initializing
    void Awake() {
        //変数の初期化
        eventManager = null;
    }

    //初期化
    private void Start () {
        //スタートスクリーンを有効
        startScreen.SetActive(true);
        //続きからはじめるダイアログを無効
        resetDialog.SetActive(false);
        //ゲームスクリーンを無効
        gameScreen.SetActive(false);
        //イベントマネージャを取得する
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
        //ゲーム表示アクションのリスナーを登録する
        eventManager.AddListener(GameEventType.ShowGame, new EventDelegate(showGame));
        //最初からはじめるダイアログを表示するアクションのリスナーを登録する
        eventManager.AddListener(GameEventType.ShowResetDialog, new EventDelegate(showResetDialog));
        //最初からはじめるダイアログを非表示にするアクションのリスナーを登録する
        eventManager.AddListener(GameEventType.HideResetDialog, new EventDelegate(hideResetDialog));
        //スタート画面表示アクションのリスナーを登録する
        eventManager.AddListener(GameEventType.ShowTitle, new EventDelegate(showTitle));
    }

    //ゲーム表示時
    private void showGame(GameObject go) {
        //スタートスクリーンを無効
        startScreen.SetActive(false);
        //最初からはじめるダイアログを無効
        resetDialog.SetActive(false);
        //ゲームスクリーンを有効
        gameScreen.SetActive(true);
    }

    //最初からはじめるダイアログを表示
    private void showResetDialog(GameObject go) {
        //スタートスクリーンを有効
        startScreen.SetActive(true);
        //最初からはじめるダイアログを有効
        resetDialog.SetActive(true);
        //ゲームスクリーンを無効
        gameScreen.SetActive(false);
    }

    //最初からはじめるダイアログを非表示
    private void hideResetDialog(GameObject go) {
        //スタートスクリーンを有効
        startScreen.SetActive(true);
        //最初からはじめるダイアログを無効
        resetDialog.SetActive(false);
        //ゲームスクリーンを無効
        gameScreen.SetActive(false);
    }

    //スタート画面表示時
    private void showTitle(GameObject go) {
        //タイトル画面を表示
        startScreen.SetActive(true);
        //最初からはじめるダイアログを無効
        resetDialog.SetActive(false);
        //ゲーム画面を非表示
        gameScreen.SetActive(false);
    }
}
