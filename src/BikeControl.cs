using UnityEngine;

/// <summary>
/// The rider's bike. Throttle and brake come from the Vertical axis; steering from the Horizontal
/// axis, or from the sideways tilt in tilt mode. Speed is in km/h and moves the bike forward on z
/// (1 km/h is 1/3.6 units a second).
/// </summary>
public class BikeControl : MonoBehaviour
{
	public float speed;
	public bool shift;
	// Base values of this bike; BikeCamera.SetBikeDetails adds the saved upgrades on the ride's clone.
	public int power = 60;
	public int handling = 60;
	public int braking = 60;

	void Update()
	{
		if (BikeManager.myScript == null || BikeManager.myScript.CurrentBikeState != BikeManager.Bikestate.BikeMoving)
		{
			return;
		}
		float throttle = Input.GetAxis("Vertical");
		float steer = MyGamePrefs.steeringMode == SteeringModes.AccelerationType ? Input.acceleration.x : Input.GetAxis("Horizontal");

		// Throttle sets the speed the bike rides at, up to 100 + power at full throttle; power is also
		// the pick-up (half of it in km/h a second) and braking the km/h lost a second at full brake.
		// With no input the bike rolls out slowly.
		if (throttle > 0)
		{
			speed = Mathf.MoveTowards(speed, throttle * (100 + power), power * 0.5f * Time.deltaTime);
		}
		else if (throttle < 0)
		{
			speed = Mathf.Max(speed + throttle * braking * Time.deltaTime, 0);
		}
		else
		{
			speed = Mathf.Max(speed - 5 * Time.deltaTime, 0);
		}
		// A wheelie is the shift that scores the bonus.
		shift = BikeControls.myScript != null && BikeControls.myScript.Is_WheelieUsing;

		// Handling is the side speed (a tenth of it in units a second); the four lanes span -5.2..5.2.
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Clamp(pos.x + steer * handling * 0.1f * Time.deltaTime, -5.2f, 5.2f);
		pos.z += speed / 3.6f * Time.deltaTime;
		transform.localPosition = pos;
	}
}
