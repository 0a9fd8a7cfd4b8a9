using UnityEngine;

/// <summary>
/// Follows the player's bike and applies the selected bike's saved upgrades to it.
/// </summary>
public class BikeCamera : MonoBehaviour
{
	public Transform target;
	public BikeControl bikeScript;
	public Vector3 offset = new Vector3(0, 3, -6);

	/// <summary>
	/// The saved upgrade string holds the power, handling and braking levels (0 to 3); each level
	/// adds 5 to the bike's base value, as the garage shows.
	/// </summary>
	public void SetBikeDetails()
	{
		string levels = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[GameManager.myScript.Selected_Bike - 1], "000");
		bikeScript.power += (levels[0] - '0') * 5;
		bikeScript.handling += (levels[1] - '0') * 5;
		bikeScript.braking += (levels[2] - '0') * 5;
	}

	void LateUpdate()
	{
		if (target)
		{
			transform.position = target.position + offset;
		}
	}
}
