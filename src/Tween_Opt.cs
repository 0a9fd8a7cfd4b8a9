/*
 * Runs the options screen's show and hide animations using iTween scale and move tweens plus
 * AlphaScript fades, and keeps the steering-mode tick icons in line with the stored choice.
 * Options_In brings in the background, title, bars, back button, about panel and option buttons
 * with staggered delays, then refreshes the ticks. Options_Out reverses this with shorter
 * half-second timings. Abt_In, Credits_In and Controls_In only grow or shrink the about panel.
 * ArrowsClick and TiltClick set the steering mode in memory and save it to PlayerPrefs.
 */
using UnityEngine;

public class Tween_Opt : MonoBehaviour {

	/// <summary>
	/// Awake assigns this, so it holds whichever instance awoke last and lets other scripts reach
	/// this one.
	/// </summary>
	public static Tween_Opt myScript;

	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;

	public GameObject Btn_Mg;
	public GameObject Btn_Sound;
	public GameObject Btn_Music;
	public GameObject Btn_Controls;

	public GameObject TopBar;
	public GameObject DownBar;
	public GameObject SideBar;

	public GameObject Panle_About;
	public GameObject Bg_Extra;

	public GameObject Panel_Coins;

	public Sprite Sprite_AbtGrey;
	public Sprite Sprite_AbtYellow;

	public Sprite Sprite_CreditGrey;
	public Sprite Sprite_CreditYellow;

	public Sprite Sprite_CtrlGrey;
	public Sprite Sprite_CtrlYellow;

	public GameObject arrowsTickIcon;
	public GameObject tiltTickIcon;

	void Awake () {

		myScript = this;

	}

	public void Options_In () {

		AlphaScript.AlphFade (BG.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Bg_Extra.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);


		// A time of 0 makes these scales jump straight to full size instead of animating.
		iTween.ScaleTo (Bg_Extra.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",0f,"delay",0, "easetype", iTween.EaseType.linear));

		iTween.ScaleTo (TopBar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0 ,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo (SideBar.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0 ,"easetype", iTween.EaseType.linear));

		iTween.ScaleTo (Ttl.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",0, "easetype", iTween.EaseType.easeOutBounce));

		// Slides the back button along its local x axis to -475 over one second.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -475, "time",1 , "islocal",true ,"delay",0, "easetype", iTween.EaseType.easeOutExpo));

		Abt_In ();

		// Delays step from 0.85 to 1.0 in 0.05 increments so the buttons pop in one after another
		// after the about panel. The coins panel shares Controls' 0.95 delay.
		iTween.ScaleTo (Btn_Sound.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",0.85, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Music.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",0.9, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Controls.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",0.95, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",1.0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Panel_Coins.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",1f,"delay",0.95 ,"easetype", iTween.EaseType.easeOutElastic));

		// Runs on every opening so the ticks match the mode even if it changed while the screen
		// was hidden.
		CheckSteeringType ();
	}

	public void Options_Out () {

		// Closing uses 0.5 second timings, so the screen leaves twice as fast as it arrives.
		AlphaScript.AlphFade (BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Bg_Extra.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);

		iTween.ScaleTo (Bg_Extra.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0f,"delay",0, "easetype", iTween.EaseType.linear));

		iTween.ScaleTo (TopBar.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0 ,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo (SideBar.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0 ,"easetype", iTween.EaseType.linear));

		iTween.ScaleTo (Ttl.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutBounce));
	
		// Moves the back button to local x -1500, far beyond its shown position of -475.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -1500, "time",0.5 , "islocal",true ,"delay",0, "easetype", iTween.EaseType.easeOutExpo));

		// The about panel shrinks in 0.25 seconds, quicker than the other elements.
		iTween.ScaleTo (Panle_About.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.25f,"delay",0, "easetype", iTween.EaseType.easeOutBack));

		iTween.ScaleTo (Btn_Mg.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sound.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Music.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Controls.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Panel_Coins.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0 ,"easetype", iTween.EaseType.easeOutElastic));

	}

	public void Abt_In () {

		// Waits 0.1 seconds and then grows the panel over 0.15 seconds with easeInBack.
		iTween.ScaleTo (Panle_About.gameObject ,iTween.Hash ("x", 1 ,"y",1,"time",0.15f,"delay",0.1, "easetype", iTween.EaseType.easeInBack));
	}

	public void Credits_In () {
		// Only shrinks the about panel to zero. Nothing here shows a credits panel.
		iTween.ScaleTo (Panle_About.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void Controls_In () {

		// The null check lets the about panel still close when no ControlsManager instance exists.
		if(ControlsManager.myScript != null) {
			ControlsManager.myScript.Check_Controls();
		}

		iTween.ScaleTo (Panle_About.gameObject ,iTween.Hash ("x", 0 ,"y",0,"time",0.5f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void ArrowsClick()
	{
		arrowsTickIcon.SetActive(true);
		tiltTickIcon.SetActive(false);

		// Changes the in-memory mode at once and saves its enum name as a string under the
		// MyGamePrefs.SteeringMode key.
		MyGamePrefs.steeringMode = SteeringModes.ButtonsType;
		PlayerPrefs.SetString(MyGamePrefs.SteeringMode, SteeringModes.ButtonsType.ToString());
	}

	public void TiltClick()
	{
		arrowsTickIcon.SetActive(false);
		tiltTickIcon.SetActive(true);

		MyGamePrefs.steeringMode = SteeringModes.AccelerationType;
		PlayerPrefs.SetString(MyGamePrefs.SteeringMode, SteeringModes.AccelerationType.ToString());
	}

	void CheckSteeringType()
	{
		// When the mode is neither value, both icons keep their current state.
		if (MyGamePrefs.steeringMode == SteeringModes.ButtonsType)
        {
			arrowsTickIcon.SetActive(true);
			tiltTickIcon.SetActive(false);
        }
        else if (MyGamePrefs.steeringMode == SteeringModes.AccelerationType) {
			arrowsTickIcon.SetActive(false);
			tiltTickIcon.SetActive(true);
		}
	}
}
