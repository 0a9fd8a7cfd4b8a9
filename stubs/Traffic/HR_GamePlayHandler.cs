// Stands in for the traffic kit's game-play handler (HR_GamePlayHandler): it says whether the
// traffic may drive and keeps the way mode the ride chose (0 one-way, 1 two-way).
using UnityEngine;

public class HR_GamePlayHandler : MonoBehaviour
{
	public static HR_GamePlayHandler _instance;
	public static HR_GamePlayHandler Instance
	{
		get { return _instance; }
	}

	public bool gameStarted;
	public int wayMode;

	void Awake()
	{
		_instance = this;
	}

	public void Check_WayMode(int mode)
	{
		wayMode = mode;
	}
}
