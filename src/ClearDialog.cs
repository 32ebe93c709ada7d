/*
 * Replays the clear text's TextFx animation each time the dialog becomes enabled.
 */
using UnityEngine;

public class ClearDialog : MonoBehaviour
{
    [SerializeField]
    private TextFx.TextFxUGUI clearText;

    // Use this for initialization
    void Start ()
    {
    }

    private void OnEnable()
    {
        clearText.AnimationManager.PlayAnimation(0, 0);
    }
}
