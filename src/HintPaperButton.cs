/*
 * Sends OpenPaper when clicked. It plays the item sound only when an OpenedPaper event arrives
 * from any sender, not at the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintPaperButton : BaseButton
{
    protected override void Start()
    {
        base.Start();

        clickSound = SoundManager.SeTypes.SeItem;
        autoSound = false;

        eventManager.AddListener(GameEventType.OpenedPaper, openedPaper);
    }
    
    // ボタン押された処理
    protected override void clickButton()
    {
        eventManager.SendEvent(GameEventType.OpenPaper, gameObject);
    }

    private void openedPaper(GameObject go)
    {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
    }
}
