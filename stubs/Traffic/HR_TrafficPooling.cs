// Stands in for the traffic kit's traffic pool (HR_TrafficPooling): pooled cars drive in four
// lanes ahead of the player's bike while the game is started (in two-way mode the two left lanes
// come towards the bike), go ahead again once left behind, and tell the game of near misses and
// crashes as the bike passes them, moving or held.
using UnityEngine;

public class HR_TrafficPooling : MonoBehaviour
{
	public static HR_TrafficPooling instance;
	public GameObject[] trafficCars;
	public float carSpeed = 40;		// km/h
	public float spacing = 40;
	public float nearMissDistance = 2;
	public float crashDistance = 1;
	static readonly float[] lanes = { -1.3f, 1.3f, -3.9f, 3.9f };
	bool[] ahead;
	int placedCount;

	void Awake()
	{
		instance = this;
		ahead = new bool[trafficCars.Length];
	}

	void Start()
	{
		ReAlignTraffic();
	}

	float BikeZ()
	{
		Transform bike = GameManager.myScript._BikeCamera.target;
		return bike ? bike.localPosition.z : 0;
	}

	/// <summary>
	/// Puts every car ahead of the bike again, a spacing apart.
	/// </summary>
	public void ReAlignTraffic()
	{
		for (int i = 0; i < trafficCars.Length; i++)
		{
			Place(i, BikeZ() + 60 + i * spacing);
		}
	}

	// Lanes are taken in turn, so the traffic is the same on every ride.
	void Place(int i, float z)
	{
		trafficCars[i].transform.localPosition = new Vector3(lanes[placedCount++ % lanes.Length], 0, z);
		ahead[i] = true;
	}

	// Held cars stand still, but the bike still passes (or hits) them.
	void Update()
	{
		Vector3 bike = GameManager.myScript._BikeCamera.target.localPosition;
		for (int i = 0; i < trafficCars.Length; i++)
		{
			Vector3 p = trafficCars[i].transform.localPosition;
			if (HR_GamePlayHandler.Instance.gameStarted)
			{
				p.z += ((HR_GamePlayHandler.Instance.wayMode == 1 && p.x < 0) ? -1 : 1) * carSpeed / 3.6f * Time.deltaTime;
				trafficCars[i].transform.localPosition = p;
			}

			bool nowAhead = p.z > bike.z;
			if (ahead[i] && !nowAhead && BikeManager.myScript.CurrentBikeState == BikeManager.Bikestate.BikeMoving)
			{
				float dx = Mathf.Abs(p.x - bike.x);
				if (dx < crashDistance)
				{
					BikeManager.myScript.Crash();
					return;
				}
				if (dx < nearMissDistance)
				{
					GameManager.myScript.Add_NearMiss();
					GameManager.myScript.Check_Combo();
				}
			}
			ahead[i] = nowAhead;
			if (bike.z - p.z > 30)
			{
				Place(i, bike.z + spacing * trafficCars.Length);
			}
		}
	}
}
