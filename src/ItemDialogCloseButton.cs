/*
 * Sends an ExitItemDialog event carrying this button's GameObject when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDialogCloseButton : BaseButton
{
    // ボタン押された処理
    protected override void clickButton()
    {
        eventManager.SendEvent(GameEventType.ExitItemDialog, gameObject);
    }
}
