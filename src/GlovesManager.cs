using UnityEngine;


public class GlovesManager : MonoBehaviour {


	public static GlovesManager myScript;
	public GameObject[] PlayaerGloves;
	public int Selected_GLove;

	
	void Awake()
	{
		myScript = this;
	}




	// Use this for initialization
	void Start () {
		Check_SelHand ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		

	public void Check_SelHand()
	{
		Selected_GLove = PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove);
	}

}
