/// <summary>
/// ヒント解析ボタン制御クラス
/// </summary>
public class HintHideButton : BaseButton
{
    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        // Closes the hint dialog through GameManager.
        eventManager.SendEvent(GameEventType.HideHintDialog, gameObject);
    }
}
