/*
 * A button that swaps buttonImage's sprite through the sprites array on each click, wrapping from
 * the last to the first. A ShowGame event resets it to the first sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagedButton : BaseButton
{
    [SerializeField]
    private Sprite[] sprites;
    [SerializeField]
    private Image buttonImage;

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

        // sprites needs at least one entry. With two sprites the index alternates 0, 1, 0.
        if (currentIndex >= sprites.Length)
        {
            currentIndex = 0;
        }

        DisplayIamge();
    }

    private void showGame(GameObject go)
    {
        currentIndex = 0;
        DisplayIamge();
    }

    private void DisplayIamge()
    {
        buttonImage.sprite = sprites[currentIndex];
    }
}
