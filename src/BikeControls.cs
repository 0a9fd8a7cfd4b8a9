using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ride's control buttons: the wheelie button is held down (pointer down/up).
/// </summary>
public class BikeControls : MonoBehaviour
{
	public static BikeControls myScript;
	public bool Is_WheelieUsing;
	public Text Text_Score;

	void Awake()
	{
		myScript = this;
	}

	public void Wheelie_Down()
	{
		Is_WheelieUsing = true;
	}

	public void Wheelie_Up()
	{
		Is_WheelieUsing = false;
	}
}
