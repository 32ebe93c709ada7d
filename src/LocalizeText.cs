/*
 * Replaces the Text with japaneseMessage when the system language is Japanese. Otherwise the text
 * set on the component stays.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocalizeText : MonoBehaviour
{
    [SerializeField, Multiline(2)]
    private string japaneseMessage;

    // Use this for initialization
    void Start ()
    {

        if (Application.systemLanguage == SystemLanguage.Japanese)
            GetComponent<Text>().text = japaneseMessage;
    }
}
