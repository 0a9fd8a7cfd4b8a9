// Stand-in for the native phone plugin: alert dialogs, toasts and the installed-apps check.
// A dialog is printed; its answer comes back the way the native side sends it, as a message to
// AdsManager (host: "send AdsManager AlertCallback yes|no", "send AdsManager PromoCallback TEXT").
// Installed apps are the comma-separated packages in the environment variable INSTALLED_PACKAGES.
using System;
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
	public static CaltaVoLibHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowAlert(string title, string message, string yesButton, string noButton, bool withTextField)
	{
		string buttons = string.IsNullOrEmpty(noButton) ? yesButton : yesButton + "/" + noButton;
		Debug.Log("[dialog] " + title + ": " + message + (withTextField ? " [text field]" : "") + " [" + buttons + "]");
	}

	public void ShowToast(string message)
	{
		Debug.Log("[toast] " + message);
	}

	public bool IsGameInstalled(string packageName)
	{
		if (string.IsNullOrEmpty(packageName))
		{
			return false;
		}
		string installed = Environment.GetEnvironmentVariable("INSTALLED_PACKAGES") ?? string.Empty;
		foreach (string package in installed.Split(','))
		{
			if (package.Trim() == packageName)
			{
				return true;
			}
		}
		return false;
	}
}
