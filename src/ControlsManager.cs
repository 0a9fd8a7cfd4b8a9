using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The controls panel of the options page: shows how the bike is steered now.
/// </summary>
public class ControlsManager : MonoBehaviour {

	public static ControlsManager myScript;

	public GameObject Panel_Controls;
	public Text Text_Steering;

	void Awake(){
		myScript = this;
	}

	public void Check_Controls(){
		iTween.ScaleTo(Panel_Controls, iTween.Hash("x",1,"y",1,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeOutBack));

		if (MyGamePrefs.steeringMode == SteeringModes.ButtonsType) {
			Text_Steering.text = "Steer with the arrow buttons";
		} else {
			Text_Steering.text = "Steer by tilting the phone";
		}
	}
}
