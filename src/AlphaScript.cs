using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of an object's Image and Text (and of its children's when asked) through an
/// iTween ValueTo, the way ValueTo fades fills and volumes.
/// </summary>
public class AlphaScript : MonoBehaviour {

	List<Graphic> Graphics = new List<Graphic>();

	public static void AlphFade(GameObject TargetObj, float Alpha, float FadeTime, float DelayTime, iTween.EaseType EaseType, bool WithChildren){
		AlphaScript fader = TargetObj.GetComponent<AlphaScript>();
		if (fader == null) {
			fader = TargetObj.AddComponent<AlphaScript>();
		}
		fader.Graphics.Clear();
		fader.Collect(TargetObj.transform, WithChildren);
		// Nothing to fade on a bare object.
		if (fader.Graphics.Count == 0) {
			return;
		}
		iTween.ValueTo(TargetObj, iTween.Hash("from", fader.Graphics[0].color.a, "to", Alpha, "time", FadeTime, "delay", DelayTime, "easetype", EaseType, "onupdate", "SetAlpha"));
	}

	void Collect(Transform t, bool WithChildren){
		Graphic g = t.GetComponent<Image>();
		if (g != null) {
			Graphics.Add(g);
		}
		g = t.GetComponent<Text>();
		if (g != null) {
			Graphics.Add(g);
		}
		if (WithChildren) {
			foreach (Transform child in t) {
				Collect(child, true);
			}
		}
	}

	public void SetAlpha(float Value){
		foreach (Graphic g in Graphics) {
			if (g != null) {
				Color c = g.color;
				c.a = Value;
				g.color = c;
			}
		}
	}
}
