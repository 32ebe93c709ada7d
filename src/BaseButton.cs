/*
 * Base for the game's buttons. Awake sets defaults that subclasses may change in their Start.
 * Start registers the button with ButtonManager. OnClickButton wraps each subclass's clickButton.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public abstract class BaseButton : MonoBehaviour
{
    protected SoundManager.SeTypes clickSound;
    protected bool autoTouchReenbled;
    protected bool autoSound;
    protected Button button;
    protected EventManager eventManager;

    // 各ボタンの押された時の処理
    protected abstract void clickButton();

    protected virtual void Awake()
    {
        clickSound = SoundManager.SeTypes.SeButton;
        autoTouchReenbled = true;
        autoSound = true;
        button = GetComponent<Button>();
    }

    protected virtual void Start()
    {
        // A GameObject named EventManager must exist in the scene by Start.
        eventManager = GameObject.Find("EventManager").GetComponent<EventManager>();

        Singleton<ButtonManager>.Instance.AddButton(button);
    }
    
    protected virtual void OnDestroy()
    {
        Singleton<ButtonManager>.Instance.RemoveButton(button);
    }

    /// <summary>
    /// ボタンが押された時
    /// </summary>
    public virtual void OnClickButton()
    {
        if (Singleton<ButtonManager>.Instance.IsTouchEnabled)
        {
            // All registered buttons are disabled first, so a second tap during clickButton is
            // ignored. If autoTouchReenbled is false, they stay disabled until other code sets
            // IsTouchEnabled back to true.
            Singleton<ButtonManager>.Instance.IsTouchEnabled = false;

            // 押したときのSEを再生
            if (autoSound && clickSound != SoundManager.SeTypes.SeNone)
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(clickSound);
            
            clickButton();

            // ボタンを押せるようにする
            if (autoTouchReenbled)
                Singleton<ButtonManager>.Instance.IsTouchEnabled = true;
        }
    }
}
