/*
 * A button that steps through the alphabets strings on each click, wraps back to the first, and
 * shows the current one in alphabetText. A ShowGame event resets it to the first entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphabetButton : BaseButton
{
    [SerializeField]
    private Text alphabetText;
    [SerializeField]
    private string[] alphabets;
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

        // alphabets needs at least one entry. With three entries the index runs 0, 1, 2, 0.
        if (currentIndex >= alphabets.Length)
        {
            currentIndex = 0;
        }

        DisplayAlphabet();
    }

    private void showGame(GameObject go)
    {
        currentIndex = 0;
        DisplayAlphabet();
    }

    private void DisplayAlphabet()
    {
        alphabetText.text = alphabets[currentIndex];
    }
}
