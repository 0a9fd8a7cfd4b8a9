/*
 * Runs a police chase as a meter on a UI slider. The player entering this trigger turns the chase
 * on. After that, each frame the meter drains while the bike is below mf_SpeedLimit and fills
 * while it keeps its speed up. Draining to 0.1 sends the police vehicle alongside the player and
 * ends the level as busted. In DriveFast mode, a full meter that is still full
 * mf_SpeedMaintainTargetTime seconds later completes it. A coroutine samples the bike speed every
 * 0.15 s into lastSpeed, so the fill rule can tell whether the player is still accelerating.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class PoliceChaseHandler : MonoBehaviour
{

	public enum e_ChaseType {ReachDestination,EscapeWithInTime,DriveFast};
	public e_ChaseType m_chaseType;
	public enum e_PoliceState {ChaseOn,ChaseOff};
	e_PoliceState m_policeState;
	[Header("Police Chase Properties :")]
	public Slider mslider_PoliceChaseSlider;
	public GameObject mg_PoliceVehicle;
	public float mf_SpeedLimit;
	public static PoliceChaseHandler myScript;
	public float mf_SpeedMaintainTargetTime;

	private GameManager _gameManager;
	float lastSpeed;
	[HideInInspector]
	public bool mb_PoliceCought;
	public bool mb_PCLeft;
	public bool mb_PCRight;
	int mi_CurrentLaneIndex;

	#region Initialization
	// Use this for initialization
	void Awake()
	{
		myScript = this;
	}
	void Start ()
	{
		mslider_PoliceChaseSlider.gameObject.SetActive(false);
		// The meter starts at a quarter. At the fast drain of 0.1 per second it reaches the 0.1
		// catch threshold in 1.5 seconds, and at 0.05 per second of fill it needs 15 seconds to
		// reach 1.
		mslider_PoliceChaseSlider.value = 0.25f;
		m_policeState = e_PoliceState.ChaseOff;
		_gameManager = GameManager.myScript;
		if(_gameManager.GameMode == GameManager.GameModes.CareerMode && m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
		{
			_gameManager.LoadTimer();
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (m_policeState == e_PoliceState.ChaseOn && _gameManager.HoldPoliceChase == false)
		{
			StartPoliceChase();
		}
	}
	
	#endregion
	#region TriggerEvts

	void OnTriggerEnter (Collider _obj)
	{
		// Tested on the root's tag so a hit on any child collider of the player counts; the
		// vehicle-hiding Invoke is queued on every such entry, not just the first.
		if(_obj.gameObject.transform.root.tag == "Player")
		{
			if(m_policeState == e_PoliceState.ChaseOff)
			{
				m_policeState = e_PoliceState.ChaseOn;
				StartCoroutine(SpeedCheck(0.15f));
			}
			Invoke("Disable_PoliceVehicle",1f);
		}
	}
	void Disable_PoliceVehicle()
	{
		
		mg_PoliceVehicle.SetActive (false);
	}

	#endregion
	#region CheckInputs
	public void StartPoliceChase ()
	{	

		if(mslider_PoliceChaseSlider.gameObject.activeInHierarchy == false)
		{
			mslider_PoliceChaseSlider.gameObject.SetActive(true);
			iTween.MoveTo( mslider_PoliceChaseSlider.gameObject, iTween.Hash("y",212, "time" ,1, "islocal",true, "delay",0, "easetype",iTween.EaseType.easeOutExpo));
		}
		
		// Below the limit the meter drains twice as fast at 50 or under as above it; at a speed of
		// 40, for example, it falls 0.1 per second.
		if (_gameManager._BikeCamera.bikeScript.speed < mf_SpeedLimit)
		{	
			if(_gameManager._BikeCamera.bikeScript.speed <= 50f)
			{
				mslider_PoliceChaseSlider.value -= Time.deltaTime * 0.1f;
			}
			else
			{
				mslider_PoliceChaseSlider.value -= Time.deltaTime * 0.05f;
			}
			
			if (mslider_PoliceChaseSlider.value <= 0.1f)
			{
				if (mb_PoliceCought || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
				{
					return;
				}
				mb_PoliceCought = true;
				Call_PoliceVehicle();
			}
		}
		else
		{
			if(mslider_PoliceChaseSlider.value < 1f)
			{
				// maintain Speed and increase value to success
				if (_gameManager._BikeCamera.bikeScript.speed > lastSpeed || _gameManager._BikeCamera.bikeScript.speed >= 80f)
				{
					mslider_PoliceChaseSlider.value += Time.deltaTime * 0.05f;
				}
			}
			else
			{
				Check_ChaseType();
			}
		}
	}
	void Check_ChaseType ()
	{

		// Reached every frame while the meter is full and the speed holds, so DriveFast starts a
		// new EscapePolice each such frame; the LevelComplete state guard lets only the first
		// passing one act. The other two types do nothing here.
		if (m_chaseType == e_ChaseType.DriveFast)
		{
			StartCoroutine(EscapePolice(mf_SpeedMaintainTargetTime));
		}
		else if (m_chaseType == e_ChaseType.ReachDestination)
		{
		}
		else if (m_chaseType == e_ChaseType.EscapeWithInTime)
		{
		}
	}
	#endregion



	#region Coroutines
	public IEnumerator SpeedCheck (float _delay)
	{
		yield return new WaitForSeconds(_delay);
		lastSpeed = _gameManager._BikeCamera.bikeScript.speed;
		if (m_policeState == e_PoliceState.ChaseOn)
		{
			StartCoroutine(SpeedCheck(0.15f));
		}
	}
	public IEnumerator EscapePolice (float _delay)
	{
		yield return new WaitForSeconds(_delay);
		if (mslider_PoliceChaseSlider.value >= 1f)
		{
			LevelComplete();
		}

	}

	#endregion
	
	void Call_PoliceVehicle ()
	{
		// Stops the bike and places the police car two units behind the player and three to one
		// side. The side is opposite an outer lane, or random from a middle lane. Movement then
		// runs through a call repeating every 0.01 s.
		_gameManager._BikeCamera.bikeScript.speed = 0f;
		mg_PoliceVehicle.SetActive(true);
		PoliceCarBehaviour.myScript.mb_RotateWheels = true;
		if(UpdateLane() == 0)
		{
			mb_PCRight = true;
			mg_PoliceVehicle.transform.position = new Vector3( _gameManager._BikeCamera.target.transform.position.x + 3f,_gameManager._BikeCamera.target.transform.position.y,_gameManager._BikeCamera.target.transform.position.z - 2f);
		}
		else if(UpdateLane() == 3)
		{
			mb_PCLeft = true;
			mg_PoliceVehicle.transform.position = new Vector3( _gameManager._BikeCamera.target.transform.position.x - 3f,_gameManager._BikeCamera.target.transform.position.y,_gameManager._BikeCamera.target.transform.position.z - 2f);
		}
		else // If the player riding in the middle, Police vehicle chase randomly
		{
			int _randomSide = UnityEngine.Random.Range(0,2);
			if(_randomSide == 0)
			{
				mb_PCLeft = true;
				mg_PoliceVehicle.transform.position = new Vector3( _gameManager._BikeCamera.target.transform.position.x - 3f,_gameManager._BikeCamera.target.transform.position.y,_gameManager._BikeCamera.target.transform.position.z - 2f);
			}
			else
			{
				mb_PCRight = true;
				mg_PoliceVehicle.transform.position = new Vector3( _gameManager._BikeCamera.target.transform.position.x + 3f,_gameManager._BikeCamera.target.transform.position.y,_gameManager._BikeCamera.target.transform.position.z - 2f);
			}
		}

		InvokeRepeating("PoliceVehicleMovement",0.05f,0.01f);
	}

	int UpdateLane ()
	{
		// The lane comes from the player's X offset from this trigger in 2.6-unit bands: +3.1
		// gives lane 3 and -1.0 gives lane 1. An offset of exactly 0 or beyond 5.2 either way
		// matches no band and returns the previous index, which starts at 0.
		float xPos = (_gameManager._BikeCamera.target.gameObject.transform.position - transform.position).x;

		if (xPos > 0 && xPos <= 2.6f)
		{
			mi_CurrentLaneIndex = 2;
		}
		else if (xPos > 2.6f && xPos <= 5.2f )
		{
			mi_CurrentLaneIndex = 3;
		}
		else if (xPos < 0 && xPos >= -2.6f)
		{
			mi_CurrentLaneIndex = 1;
		}
		else if (xPos < -2.6f && xPos >= -5.2f)
		{
			mi_CurrentLaneIndex = 0;
		}
		return mi_CurrentLaneIndex;
	}

	void PoliceVehicleMovement ()
	{

		// mb_PCRight wins if both flags are set; otherwise the car takes the left approach, moving
		// at 7 units per second toward a point 5 ahead of and 2 beside the player while turning
		// toward -60 or +50 degrees of yaw.
		if(mb_PCRight)
		{
			mg_PoliceVehicle.transform.position = Vector3.MoveTowards(mg_PoliceVehicle.transform.position,new Vector3( _gameManager._BikeCamera.target.transform.position.x + 2f,_gameManager._BikeCamera.target.transform.position.y, _gameManager._BikeCamera.target.transform.position.z + 5f),7f*Time.deltaTime);
			mg_PoliceVehicle.transform.localRotation = Quaternion.Slerp(mg_PoliceVehicle.transform.localRotation,Quaternion.Euler (mg_PoliceVehicle.transform.localEulerAngles.x, -60f ,mg_PoliceVehicle.transform.localEulerAngles.z),Time.deltaTime*3.5f);
		}
		else
		{
			mg_PoliceVehicle.transform.position = Vector3.MoveTowards(mg_PoliceVehicle.transform.position,new Vector3( _gameManager._BikeCamera.target.transform.position.x - 2f,_gameManager._BikeCamera.target.transform.position.y, _gameManager._BikeCamera.target.transform.position.z + 5f),7f*Time.deltaTime);
			mg_PoliceVehicle.transform.localRotation = Quaternion.Slerp(mg_PoliceVehicle.transform.localRotation,Quaternion.Euler (mg_PoliceVehicle.transform.localEulerAngles.x, +50f ,mg_PoliceVehicle.transform.localEulerAngles.z),Time.deltaTime*3.5f);
		}
		
		// Every repeating call queues another LevelFail and StopWhlRot, so they keep firing after
		// the first; the state guard and the repeated false flag mean the extra calls change
		// nothing further.
		Invoke("LevelFail",2f);
		Invoke("StopWhlRot",1.5f);
	}
	void StopWhlRot ()
	{
		PoliceCarBehaviour.myScript.mb_RotateWheels = false;
	}
	public void LevelFail ()
	{
		// Set before the guard so the wheels stop even when the level has already ended; the fail
		// screen itself is deferred two seconds through GameManager.LevelFail_In.
		PoliceCarBehaviour.myScript.mb_RotZ = true;
		if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
		{
			return;
		}
		_gameManager.CurrentGameState = GameManager.GameState.LevelFail;
		_gameManager.Text_MissionState.text = "Busted";
		_gameManager.Invoke("LevelFail_In",2);
		Debug.Log("---- BUSTED");
	}
	public void LevelComplete ()
	{
		if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail  || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
		{
			return;
		}
		_gameManager.CurrentGameState = GameManager.GameState.LevelComplete;
		GameManager.myScript.LevelComplete_In();
		Debug.Log("---- YOU ESCAPED");
	}
	
}
