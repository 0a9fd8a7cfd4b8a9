/*
 * Tweens a float on a GameObject with iTween, either an Image's fill amount or an AudioSource's
 * volume. Each static starter first adds a ValueTo component, so iTween's named onupdate and
 * oncomplete callbacks have a receiver on the target. The completion callback then removes that
 * component.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
public class ValueTo: MonoBehaviour
{
	public static ValueTo myScript;
	void Awake()
	{
		myScript = this;
	}
	public static void FillAmountTo(GameObject TargetObj,float Value,float FillTime,float DelayTime,iTween.EaseType EaseType)
	{
		TargetObj.AddComponent<ValueTo>();
		// A fill always starts from 0, not from the image's current fill amount.
		iTween.ValueTo(TargetObj, iTween.Hash("from", 0,"to",Value,"time", FillTime, "delay", DelayTime,"easetype", EaseType ,"onupdate","ImageFillAmount","oncomplete","TargetReached","oncompletetarget", TargetObj));
	}
	public void ImageFillAmount(float Value)
	{
		gameObject.GetComponent<Image>().fillAmount = Value;
	}
	public void TargetReached()
	{
		if(gameObject.GetComponent<ValueTo>() != null)
		{
			Destroy (gameObject.GetComponent<ValueTo>()); 
		}
	}



	public static void VolumeTo(GameObject TargetObj,float Value,float FillTime,float DelayTime,iTween.EaseType EaseType)
	{
		TargetObj.AddComponent<ValueTo>();
		// A fade starts from the current volume, so it carries on from wherever the volume is.
		iTween.ValueTo(TargetObj, iTween.Hash("from", TargetObj.GetComponent<AudioSource>().volume,"to",Value,"time", FillTime, "delay", DelayTime,"easetype", EaseType ,"onupdate","VolumeIsTo","oncomplete","VolumeReached","oncompletetarget", TargetObj));
	}
	public void VolumeIsTo(float Value)
	{
		gameObject.GetComponent<AudioSource>().volume = Value;
	}
	public void VolumeReached()
	{
		// Playback is stopped only when the fade ends at zero volume or below.
		if(gameObject.GetComponent<AudioSource>().volume <= 0 && gameObject.GetComponent<AudioSource>() != null)
		{
			gameObject.GetComponent<AudioSource>().Stop ();
		}
		// Removes the ValueTo that VolumeTo added, as fills do.
		TargetReached();
	}
	public void ApplyTargetVolume(float Value)
	{
		gameObject.GetComponent<AudioSource>().volume = Value;
	}
}
