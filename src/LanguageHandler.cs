using UnityEngine;

/// <summary>
/// Language switch: keeps the chosen language for the run and hands every observer its text for it.
/// </summary>
public class LanguageHandler : MonoBehaviour {

	public static int currentLanguageIndex;

	public string[] Languages;

	public void ChangeLanguage(int index){
		// An index with no language is refused.
		if (index < 0 || index >= Languages.Length) {
			Debug.Log("No language " + index);
			return;
		}
		currentLanguageIndex = index;
		Debug.Log("Language: " + Languages[index]);

		Observer.All.RemoveAll(o => o == null);
		foreach (Observer o in Observer.All.ToArray()) {
			Notify(o);
		}
	}

	public static void Notify(Observer o){
		o.OnLanguageChanged(currentLanguageIndex < o.Texts.Length ? o.Texts[currentLanguageIndex] : "");
	}
}
