/*
 * Spins the police car's wheel children about their local X axis each frame while the chase
 * handler, which reaches this through the static myScript, has mb_RotateWheels on; mb_RotZ set to
 * true halts the spin regardless.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoliceCarBehaviour : MonoBehaviour {
	
	
	
	public List<Transform> mt_Wheels = new List<Transform>();

	public static PoliceCarBehaviour myScript;
	public bool mb_RotateWheels;
	public bool mb_RotZ;
	void Awake()
	{
		myScript = this;
	}
	// Use this for initialization
	void Start () {
		foreach (Transform childWheel in transform)
		{
			if(childWheel.tag == "Wheel")
			{
				mt_Wheels.Add(childWheel.transform);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(mb_RotZ == false)
		{

			if (mb_RotateWheels)
			{
				for(int i = 0; i < mt_Wheels.Count; i++)
				{
					mt_Wheels[i].transform.Rotate(new Vector3(150f * Time.deltaTime , 0f,0f),Space.Self);
				}
			}
		}
	}
	

}
