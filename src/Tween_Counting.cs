/*
 * Shows 3, 2, 1, then GO: Counting re-invokes itself by name each second, counting down the shared
 * count field, and at zero starts the game and hides the text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start countdown: 3, 2, 1 a second apart, then GO starts the game.
/// </summary>
public class Tween_Counting : MonoBehaviour
{
	public static Tween_Counting myScript;
	public Text Text_Count;
	int count;

	void Awake()
	{
		myScript = this;
	}

	public void Tween_CountingIn()
	{
		count = 3;
		Counting();
	}

	void Counting()
	{
		Text_Count.text = count > 0 ? "" + count : "GO";
		iTween.ScaleFrom(Text_Count.gameObject, iTween.Hash("scale", Vector3.one * 2, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
		// From 3, calls show 3, 2 and 1 a second apart; the fourth call finds 0 and shows GO.
		if (count > 0)
		{
			count--;
			Invoke("Counting", 1);
		}
		else
		{
			GameManager.myScript.Start_Game();
			Invoke("Counting_Out", 0.5f);
		}
	}

	void Counting_Out()
	{
		Text_Count.gameObject.SetActive(false);
	}
}
