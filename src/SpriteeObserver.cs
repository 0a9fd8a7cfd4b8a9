/*
 * On a language change, ignores the passed text and shows the sprite at the current language
 * index.
 */
using UnityEngine;

public class SpriteeObserver : Observer
{
    public SpriteRenderer targetImg;
    public Sprite[] sourceSprites;

    public override void OnLanguageChanged(string value)
    {
        targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
    }
}
