using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything that changes with the language. Texts holds one entry per language, in
/// LanguageHandler's language order; an enabled observer takes the current language at once.
/// </summary>
public abstract class Observer : MonoBehaviour {

	public static List<Observer> All = new List<Observer>();

	public string[] Texts;

	protected virtual void OnEnable(){
		All.Add(this);
		LanguageHandler.Notify(this);
	}

	protected virtual void OnDisable(){
		All.Remove(this);
	}

	public abstract void OnLanguageChanged(string value);
}
