/*
 * Returns to the title through AdmobInterstitialManager.Display, which may show an interstitial
 * first. ShowTitle is sent from its callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnButton : BaseButton
{
    [SerializeField]
    private AdmobInterstitialManager admobManager;

    // ボタン押された処理
    protected override void clickButton()
    {
        // 広告が表示するか判定
        admobManager.Display(onComplete);
    }

    private void onComplete()
    {
        // タイトル表示
        eventManager.SendEvent(GameEventType.ShowTitle, gameObject);
    }
}
