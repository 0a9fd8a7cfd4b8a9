/*
 * On a language change, puts the given value into a UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver : Observer
{
    public Text textHolder;
    public override void OnLanguageChanged(string value)
    {
        textHolder.text = value;
    }
}
