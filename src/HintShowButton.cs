using UnityEngine;

/// <summary>
/// ヒント解析ボタン制御クラス
/// </summary>
public class HintShowButton : BaseButton
{
    /// <summary>
    /// リワード広告管理クラス
    /// </summary>
    [SerializeField]
    AdmobRewardManager rewardManager = null;
    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        // リワード広告表示
        rewardManager.Display(onComplete);
    }
    /// <summary>
    /// リワード広告終了
    /// </summary>
    /// <param name="rewarded">リワード進入</param>
    private void onComplete(bool rewarded)
    {
        // A failed or skipped ad sends FailReward, which shows an error instead of the hint.
        var type = GameEventType.AddReward;
        if (!rewarded)
        {
            // リワード取得失敗
            type = GameEventType.FailReward;
        }
        // ヒント内容表示
        eventManager.SendEvent(type, gameObject);
    }
}
