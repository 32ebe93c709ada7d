/*
 * A button that moves targetImage through the movePositions local positions on each click,
 * wrapping from the last to the first. A ShowGame event puts it back at the first position.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveButton : BaseButton
{
    [SerializeField]
    private Vector3[] movePositions;
    [SerializeField]
    private Image targetImage;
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

        // movePositions needs at least one entry. With three positions the index runs 0, 1, 2, 0.
        if (currentIndex >= movePositions.Length)
        {
            currentIndex = 0;
        }

        DisplayPosition();
    }

    private void showGame(GameObject go)
    {
        currentIndex = 0;
        DisplayPosition();
    }
    
    private void DisplayPosition()
    {
        targetImage.transform.localPosition = movePositions[currentIndex];
    }
}
