/*
 * Handles the Android back key. On the title screen it quits the app. During a game it goes
 * through AdmobInterstitialManager.Display, which may show an interstitial, before a ShowTitle
 * event returns to the title. The event is sent from onComplete, which Display calls either at
 * once or when the ad opens.
 */
using UnityEngine;

/// <summary>
/// バックキー管理
/// </summary>
public class BackKeyManager : MonoBehaviour
{
    [SerializeField]
    private GameObject titleScreen;
    [SerializeField]
    private GameObject gameScreen;
    [SerializeField]
    private AdmobInterstitialManager admobManager;

    private EventManager eventManager;

    private void Awake()
    {
        eventManager = null;
    }

    protected virtual void Start()
    {
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
    }

    private void Update()
    {
        // Androidのバックキー
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            // タイトルならゲーム終了
            if (titleScreen.activeInHierarchy)
            {
                Application.Quit();
            }

            // ゲーム中ならタイトルに戻る
            else if (gameScreen.activeInHierarchy)
            {
                // 広告が表示するか判定
                admobManager.Display(onComplete);
            }
        }
    }

    private void onComplete()
    {
        // タイトル表示
        eventManager.SendEvent(GameEventType.ShowTitle, gameObject);
    }
}
