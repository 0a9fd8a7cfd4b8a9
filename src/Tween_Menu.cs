using UnityEngine;

/// <summary>
/// The main menu page; Tween_Packs brings it back when the coin packs were opened from it.
/// </summary>
public class Tween_Menu : MonoBehaviour {

	public static Tween_Menu myScript;

	public GameObject[] MenuItems;

	void Awake(){
		myScript = this;
	}

	public void Menu_In(){
		MenuManager.myScript.previousPage = MenuManager.Pages.MenuPage;

		// The items pop in 0.1 s apart.
		for (int i = 0; i < MenuItems.Length; i++) {
			iTween.ScaleTo(MenuItems[i], iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.1f*i,"easetype",iTween.EaseType.easeOutBack));
		}
		MenuManager.myScript.txt_TotalCoins_menu.text = "" + PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);
	}
}
