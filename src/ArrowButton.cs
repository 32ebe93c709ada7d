/*
 * Sends a ClickArrow event carrying this button's GameObject, so listeners can tell which arrow
 * was pressed and read its ArrowDirection.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 矢印ボタンを管理
/// </summary>
public class ArrowButton : BaseButton
{
    public enum Directions
    {
        Left = 0,
        Right = 1,
        Down = 2,
    };

    [SerializeField]
    private Directions arrowDirection;

    public Directions ArrowDirection
    {
        get { return arrowDirection; }
    }
    
    // ボタン押された処理
    protected override void clickButton()
    {
        eventManager.SendEvent(GameEventType.ClickArrow, gameObject);
    }
}
