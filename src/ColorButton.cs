/*
 * A button that cycles colorImage through the colors array on each click, wrapping from the last
 * color to the first. A ShowGame event resets it to the first color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorButton : BaseButton
{
    [SerializeField]
    private Color[] colors;
    [SerializeField]
    private Image colorImage;

    private int currentIndex;

    /// <summary>
    /// 現在の番号
    /// </summary>
    public int CurrentIndex
    {
        get { return currentIndex; }
    }

    protected override void Start()
    {
        base.Start();

        clickSound = SoundManager.SeTypes.SeLogic;

        // 初期状態は0にする
        currentIndex = 0;

        eventManager.AddListener(GameEventType.ShowGame, showGame);
    }

    // ボタン押された処理
    protected override void clickButton()
    {
        currentIndex++;

        // colors needs at least one entry. With four colors, a click on index 3 returns to 0.
        if (currentIndex >= colors.Length)
        {
            currentIndex = 0;
        }

        DisplayColor();
    }

    private void showGame(GameObject go)
    {
        currentIndex = 0;
        DisplayColor();
    }

    private void DisplayColor()
    {
        colorImage.color = colors[currentIndex];
    }
}
