// The objects the game keeps across scenes, created once at start as the first scene would hold
// them: AdsManager, the music sources and the stand-ins of the phone's services.
using UnityEngine;

public static class Boot_Persistent
{
	public static void Create()
	{
		new GameObject("AdsManager").AddComponent<AdsManager>();
		var sounds = new GameObject("SoundsManager").AddComponent<SoundsManager>();
		sounds.Sound_Menu = Music("Sound_Menu", sounds);
		sounds.Sound_PlayBg = Music("Sound_PlayBg", sounds);
		sounds.Sound_LC = Music("Sound_LC", sounds);
		sounds.Sound_LF = Music("Sound_LF", sounds);
		new GameObject("AdmobHandler").AddComponent<AdmobHandler>();
		new GameObject("UnityVideoHandler").AddComponent<UnityVideoHandler>();
		new GameObject("VungleAdsHandler").AddComponent<VungleAdsHandler>();
		new GameObject("Purchaser").AddComponent<Purchaser>();
		new GameObject("PlayGameServicesHandler").AddComponent<PlayGameServicesHandler>();
		new GameObject("FacebookHandler").AddComponent<FacebookHandler>();
		new GameObject("CaltaVoLibHandler").AddComponent<CaltaVoLibHandler>();
	}

	static GameObject Music(string name, SoundsManager parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		go.AddComponent<AudioSource>().loop = true;
		return go;
	}
}
