using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Base of AdsManager: holds the game config (store products, rate/share counts and bonuses,
/// promo code, ad placements and delays, achievements, promoted games) read from the XML file
/// Resources/GameConfig.xml.
/// </summary>
public class ReadXML : MonoBehaviour
{
	public const string DOWNLOADED_GAMES = "DownloadedMoreGames";
	const string CONFIG_NAME = "GameConfig";

	[Serializable]
	public class ProductId
	{
		public string id;

		public override string ToString()
		{
			return id;
		}
	}

	// Store products, in the order AdsManager.PurchaseSuccess tests them.
	public ProductId[] productIds = new ProductId[0];

	// Level complete counts that show the rate / share dialog.
	public List<int> rateLevels = new List<int>();
	public List<int> shareLevels = new List<int>();
	public string rateMessage = string.Empty;
	public string shareMessage = string.Empty;
	public int rateBonus;
	public int shareBonus;
	public string promoSuccessCode = string.Empty;
	public int promoBonus;

	public bool isUnityVideoOnTop;
	public string moreGamesPackage = string.Empty;

	// ReachedPage numbers that show an ad of each kind.
	public List<string> admobPlacementsInfo = new List<string>();
	public List<string> otherAdsPlacementsInfo = new List<string>();
	public float adtoAdDelay;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;

	public string[] achievementIDs = new string[0];

	// Promoted games, package -> coins paid once it is installed from the more games button.
	public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
	List<string> moreGamesPopupBundleIds = new List<string>();
	public string currentPackageMoreGame = string.Empty;
	// Image of the promoted game for its popup; the config names none, so it stays empty.
	[HideInInspector]
	public Texture2D moreGamesPopupTexture;

	/// <summary>
	/// Reads the config before its first yield, so it is there once AdsManager.Start has run.
	/// </summary>
	public IEnumerator LoadBaseXMLData()
	{
		TextAsset config = Resources.Load<TextAsset>(CONFIG_NAME);
		if (config == null)
		{
			Debug.LogError("Game config " + CONFIG_NAME + " not found in Resources");
			yield break;
		}

		XmlDocument doc = new XmlDocument();
		doc.LoadXml(config.text);
		XmlElement root = doc.DocumentElement;

		XmlNodeList products = root.SelectNodes("Products/Product");
		productIds = new ProductId[products.Count];
		for (int i = 0; i < products.Count; i++)
		{
			productIds[i] = new ProductId();
			productIds[i].id = ((XmlElement)products[i]).GetAttribute("id");
		}

		rateLevels = IntList(Value(root, "RateLevels"));
		shareLevels = IntList(Value(root, "ShareLevels"));
		rateMessage = Value(root, "RateMessage");
		shareMessage = Value(root, "ShareMessage");
		rateBonus = int.Parse(Value(root, "RateBonus"), CultureInfo.InvariantCulture);
		shareBonus = int.Parse(Value(root, "ShareBonus"), CultureInfo.InvariantCulture);
		promoSuccessCode = Value(root, "PromoSuccessCode");
		promoBonus = int.Parse(Value(root, "PromoBonus"), CultureInfo.InvariantCulture);

		isUnityVideoOnTop = bool.Parse(Value(root, "IsUnityVideoOnTop"));
		moreGamesPackage = Value(root, "MoreGamesPackage");

		admobPlacementsInfo = StringList(Value(root, "AdmobPlacements"));
		otherAdsPlacementsInfo = StringList(Value(root, "OtherAdsPlacements"));
		adtoAdDelay = float.Parse(Value(root, "AdToAdDelay"), CultureInfo.InvariantCulture);
		levelCompleteAdDelay = float.Parse(Value(root, "LevelCompleteAdDelay"), CultureInfo.InvariantCulture);
		levelFailAdDelay = float.Parse(Value(root, "LevelFailAdDelay"), CultureInfo.InvariantCulture);

		XmlNodeList achievements = root.SelectNodes("Achievements/Achievement");
		achievementIDs = new string[achievements.Count];
		for (int i = 0; i < achievements.Count; i++)
		{
			achievementIDs[i] = ((XmlElement)achievements[i]).GetAttribute("id");
		}

		moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
		moreGamesPopupBundleIds = new List<string>();
		foreach (XmlElement game in root.SelectNodes("MoreGames/Game"))
		{
			string package = game.GetAttribute("package");
			moreGamesPopupBundleIdsValues[package] = int.Parse(game.GetAttribute("coins"), CultureInfo.InvariantCulture);
			moreGamesPopupBundleIds.Add(package);
		}

		Debug.Log("Game config read: " + productIds.Length + " products, " + achievementIDs.Length + " achievements, "
			+ moreGamesPopupBundleIds.Count + " promoted games");

		StartCoroutine(SaveMoreGameDetails());
	}

	/// <summary>
	/// Picks the first promoted game that was neither paid for already (DOWNLOADED_GAMES) nor
	/// installed before, so its coins are paid only for an install made from the button.
	/// </summary>
	public IEnumerator SaveMoreGameDetails()
	{
		List<string> downloaded = new List<string>(PlayerPrefs.GetString(DOWNLOADED_GAMES, string.Empty).Split('#'));

		currentPackageMoreGame = string.Empty;
		foreach (string package in moreGamesPopupBundleIds)
		{
			if (!downloaded.Contains(package) && !CaltaVoLibHandler.Instance.IsGameInstalled(package))
			{
				currentPackageMoreGame = package;
				break;
			}
		}

		Debug.Log("More games: " + (currentPackageMoreGame == string.Empty ? "none pending" : currentPackageMoreGame + " promoted"));
		yield break;
	}

	static string Value(XmlElement root, string name)
	{
		XmlNode node = root.SelectSingleNode(name);
		if (node == null)
		{
			throw new FormatException("Game config lacks " + name);
		}
		return node.InnerText.Trim();
	}

	static List<string> StringList(string text)
	{
		List<string> list = new List<string>();
		foreach (string part in text.Split(','))
		{
			if (part.Trim() != string.Empty)
			{
				list.Add(part.Trim());
			}
		}
		return list;
	}

	static List<int> IntList(string text)
	{
		List<int> list = new List<int>();
		foreach (string part in StringList(text))
		{
			list.Add(int.Parse(part, CultureInfo.InvariantCulture));
		}
		return list;
	}
}
