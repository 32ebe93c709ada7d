/*
 * Hint-list button that raises ShowHintDialog when clicked, and is both disabled and hidden while
 * the device reports no internet reachability. The check runs in Start and again every frame in
 * Update, so the button follows changes in the connection.
 */
using UnityEngine;

/// <summary>
/// ヒント覧ボタン制御クラス
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.Image))]
public class HintButton : BaseButton
{
    /// <summary>
    /// Imageコンポーネント
    /// </summary>
    private UnityEngine.UI.Image image = null;

    /// <summary>
    /// 開始処理
    /// </summary>
    protected override void Start()
    {
        base.Start();

        image = GetComponent<UnityEngine.UI.Image>();

        setDisplay();
    }

    /// <summary>
    /// フレーム処理
    /// </summary>
    private void Update()
    {
        setDisplay();
    }

    /// <summary>
    /// 表示調整
    /// </summary>
    private void setDisplay()
    {
        // Only NotReachable hides the button; carrier data and local-area networks both count as
        // online.
        bool isInternetOff =
            (Application.internetReachability == NetworkReachability.NotReachable);
        button.interactable = !isInternetOff;
        image.enabled = !isInternetOff;
    }

    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
         // ヒント覧を開く
        eventManager.SendEvent(GameEventType.ShowHintDialog, gameObject);
    }
}
