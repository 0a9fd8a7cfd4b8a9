using UnityEngine;

/// <summary>
/// Keeps the state of the player's bike: started after the countdown, stopped when the run ends or
/// the police catch it, crashed into traffic (the revive panel opens) and put back after a revive.
/// Lays the road ahead as the bike passes each tile.
/// </summary>
public class BikeManager : MonoBehaviour
{
	public static BikeManager myScript;

	public enum Bikestate
	{
		BikeIdle,
		BikeMoving,
		BikeCrashed
	}

	public Bikestate CurrentBikeState;
	public float BikeCurrentSpeed;

	void Awake()
	{
		myScript = this;
	}

	// Invoked by name from GameManager.Start_Game once the countdown says GO.
	void StartBike()
	{
		GameManager.myScript.HoldTimer = false;
		GameManager.myScript.HoldFuel = false;
		GameManager.myScript.HoldPoliceChase = false;
		GameManager.myScript._BikeControlsUI.SetActive(true);
		HR_GamePlayHandler.Instance.gameStarted = true;
		CurrentBikeState = Bikestate.BikeMoving;
	}

	/// <summary>
	/// The bike hit a traffic car: it stops and the revive panel offers a video to go on.
	/// </summary>
	public void Crash()
	{
		CurrentBikeState = Bikestate.BikeCrashed;
		GameManager.myScript._BikeCamera.bikeScript.speed = 0;
		GameManager.myScript.NeedResetBike = false;
		GameManager.myScript.WatchVideoToResumePanal.Open();
	}

	void Update()
	{
		GameManager gm = GameManager.myScript;
		BikeControl bike = gm._BikeCamera.bikeScript;
		BikeCurrentSpeed = bike.speed;
		if (CurrentBikeState == Bikestate.BikeCrashed && gm.NeedResetBike)
		{
			// A revive puts the bike back in the middle of the road, between the lanes.
			bike.transform.localPosition = new Vector3(0, bike.transform.localPosition.y, bike.transform.localPosition.z);
			gm.NeedResetBike = false;
			CurrentBikeState = Bikestate.BikeMoving;
		}
		else if (CurrentBikeState == Bikestate.BikeMoving && (gm.CurrentGameState == GameManager.GameState.LevelComplete || gm.CurrentGameState == GameManager.GameState.LevelFail
			|| (PoliceChaseHandler.myScript != null && PoliceChaseHandler.myScript.mb_PoliceCought)))
		{
			bike.speed = 0;
			CurrentBikeState = Bikestate.BikeIdle;
		}

		if (bike.transform.localPosition.z > gm.CurrenTile.transform.localPosition.z)
		{
			gm.AlignTile();
		}
	}
}
