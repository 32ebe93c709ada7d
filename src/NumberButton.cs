/*
 * A digit button: each click adds one to the number shown in numberText, wrapping after 9. A
 * ShowGame event resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberButton : BaseButton
{
    [SerializeField]
    private Text numberText;
    private int currentNumber;

    /// <summary>
    /// 現在の番号
    /// </summary>
    public int CurrentNumber
    {
        get { return currentNumber; }
    }

    protected override void Start()
    {
        base.Start();

        clickSound = SoundManager.SeTypes.SeLogic;

        // 初期状態は0にする
        currentNumber = 0;

        eventManager.AddListener(GameEventType.ShowGame, showGame);
    }

    // ボタン押された処理
    protected override void clickButton()
    {
        currentNumber++;

        // Keeps digits in 0 to 9: a click on 9 gives 10, which becomes 0.
        if (currentNumber > 9)
        {
            currentNumber = 0;
        }

        DisplayNumber();
    }

    private void showGame(GameObject go)
    {
        currentNumber = 0;
        DisplayNumber();
    }

    private void DisplayNumber()
    {
        numberText.text = currentNumber.ToString();
    }
}
