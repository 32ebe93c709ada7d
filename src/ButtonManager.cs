using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// ボタン管理
/// </summary>
public class ButtonManager : Singleton<ButtonManager>
{
    // 画面遷移中に押せなくするための管理
    // 一つでも押したら他のボタンも押せなくする
    private List<Button> buttons;

    private bool isTouchEnabled;

    /// <summary>
    /// ボタンタッチ可能かどうか
    /// </summary>
    public bool IsTouchEnabled
    {
        get { return isTouchEnabled; }
        set
        {
            // Enables or disables every registered Button component at once.
            isTouchEnabled = value;
            foreach (var button in buttons)
                button.enabled = isTouchEnabled;
        }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private ButtonManager()
    {
        isTouchEnabled = true;
        buttons = new List<Button>();
    }

    /// <summary>
    /// ボタンを登録
    /// </summary>
    /// <param name="button"></param>
    public void AddButton(Button button)
    {
        // A button registered while touch is off starts disabled, matching the others.
        button.enabled = isTouchEnabled;
        // There is no duplicate check, so a button added twice needs two removals.
        buttons.Add(button);
    }

    /// <summary>
    /// ボタンの登録解除
    /// </summary>
    /// <param name="button"></param>
    public void RemoveButton(Button button)
    {
        buttons.Remove(button);
    }
}
