/*
 * Fetches an ad configuration XML from a main URL, then from a backup URL, then from a bundled
 * resource, and turns its attributes into ad settings before moving on to the next scene.
 * LoadXMLData fills the shared static xmlDoc and then calls readDataToVariables. That method
 * starts ReadPopupData's three icon downloads and either shows a full-screen menu ad or schedules
 * LoadNextLevel. LoadMarketURL and CloseMenuAd also end by loading the next scene. SaveAdDetails
 * and GetAdDetails copy the static AdIDs settings to and from an EditorDetails.xml resource.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Globalization;

public class DaldaLorReadXML : DaldaLorMoreGames {

	/// <summary>
	/// Shared by every instance and replaced by each download attempt and by the local load, so
	/// readDataToVariables reads whichever source filled it last.
	/// </summary>
	internal static XmlDocument xmlDoc;

	#region XML Properties
	/// <summary>
	/// Holds the "st" attribute of the g&lt;Xml_ID&gt; node, which readDataToVariables splits at
	/// '_' into four fields.
	/// </summary>
	[HideInInspector]
	public string CurrentIDInfo,CurrentIDPopupInfo,CurrentIDLeftPopupInfo,CurrentIDRightPopupInfo;
	[HideInInspector]
	public string MenuAdImageURL;
	/// <summary>
	/// Each of these flags is only ever set to true by readDataToVariables and is never reset to
	/// false there.
	/// </summary>
	[HideInInspector]
	public bool IsMenuAdOn, IsChartboostOn,IsNoAdsButton;
	[HideInInspector]
	public Texture2D MenuAdTexture,MoreGamesPopupTexture;
	[HideInInspector]
	public string MoreGamesPackageName;
	[HideInInspector]
	public bool NeedMoreGames;
	[HideInInspector]
	public string AdmobXmlData=string.Empty,AppodealData=string.Empty;
	[HideInInspector]
	public bool CanShowAd = true;
	/// <summary>
	/// Replaced by the publisher node's name attribute, which must exist.
	/// </summary>
	[HideInInspector]
	public string PublisherName = "Example+Publisher";
	/// <summary>
	/// Kept as is unless the config has a Promo node.
	/// </summary>
	[HideInInspector]
	public string PromoCode = "PROMO2015";
	#endregion

	/// <summary>
	/// Set once the menu ad texture has downloaded, so a second showMenuAd call does nothing.
	/// </summary>
	private bool isMenuAdShown = false;

	/// <summary>
	/// Rebuilt by each ReadPopupData call, and their textures stay null until a download succeeds.
	/// </summary>
	public AdDetails MenuPopup,LevelFailPopup,LevelCompletePopup;

	/// <summary>
	/// This is a coroutine that yields once and then tries the sources in order. When reachable, it
	/// tries the main URL, then the backup URL, then the resource. When not reachable, it goes
	/// straight to the resource.
	/// </summary>
	public IEnumerator LoadXMLData ()
	{
		yield return new WaitForSeconds(0.0f);

		// This checks only the reported network type, so a failed download is handled separately
		// below.
		if (IsInternetAvailable ()) {
			WWW www = new WWW (AdIDs.XML_Url);
			yield return www;

			if (!LoadDownloadedXML (www)) {
				// Only reached when the main URL returned an error or no XML; a connection that is
				// reachable but failing falls through here before the local file.
				www = new WWW (AdIDs.Backup_XML_Url);
				yield return www;

				if (!LoadDownloadedXML (www)) {
					LoadLocalXML ();
				}
			}
		}else{
			LoadLocalXML();
		}

		// This runs on every path, so the XML from any source must carry every node that
		// readDataToVariables reads.
		readDataToVariables ();
	}

	/// <summary>
	/// Parses a finished download into xmlDoc; false when it failed. A body that is not XML, such as
	/// a login or error page, counts as a failed download.
	/// </summary>
	bool LoadDownloadedXML (WWW www)
	{
		// Unity's WWW leaves error null on success, so any error skips parsing.
		if (www.error != null)
			return false;
		xmlDoc = new XmlDocument ();
		// With no resolver, the parser does not fetch external DTDs or entities that the
		// downloaded text refers to.
		xmlDoc.XmlResolver = null;
		try {
			xmlDoc.LoadXml (www.text);
		} catch (XmlException) {
			return false;
		}
		return true;
	}

	void readDataToVariables ()
	{
		// For Xml_ID 7 the path is gameconfigs/g7, and its first match must carry st, popupst,
		// popupstLeft and popupstRight. Other nodes read here are required as well, except Promo
		// and AdDelay, which are checked by Count first.
		CurrentIDInfo = xmlDoc.SelectNodes ("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes.GetNamedItem ("st").Value;
		CurrentIDPopupInfo = xmlDoc.SelectNodes ("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes.GetNamedItem ("popupst").Value;
		CurrentIDLeftPopupInfo = xmlDoc.SelectNodes ("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes.GetNamedItem ("popupstLeft").Value;
		CurrentIDRightPopupInfo = xmlDoc.SelectNodes ("gameconfigs/g" + AdIDs.Xml_ID)[0].Attributes.GetNamedItem ("popupstRight").Value;
		PublisherName = xmlDoc.SelectNodes ("gameconfigs/publisher")[0].Attributes.GetNamedItem ("name").Value;
		MoreGamesPackageName = xmlDoc.SelectNodes ("gameconfigs/MoreGames")[0].Attributes.GetNamedItem ("url").Value;
		// bool.Parse accepts "true" or "false" in any letter case and throws on anything else.
		NeedMoreGames = bool.Parse(xmlDoc.SelectNodes ("gameconfigs/MoreGames")[0].Attributes.GetNamedItem ("need").Value);
		if(xmlDoc.SelectNodes ("gameconfigs/Promo").Count>0)
			PromoCode = xmlDoc.SelectNodes ("gameconfigs/Promo")[0].Attributes.GetNamedItem ("code").Value;
		Debug.Log("current id info : "+CurrentIDInfo+" :: "+PromoCode);
		// For st "1_abc_def_0" the menu ad is turned on, AppodealData becomes "abc", AdmobXmlData
		// becomes "def" and the no-ads flag stays false. Fewer than four parts would throw on
		// indexing.
		string[] allInfo = CurrentIDInfo.Split ('_');
		if (allInfo [0] == "1") {
			BribeviaDebug.Log("Menu Ad true");
			IsMenuAdOn = true;		
		}
		AppodealData = allInfo [1];
		AdmobXmlData = allInfo [2];
		if (allInfo [3] == "1") {
			IsNoAdsButton = true;
		}

		// Portrait games read mg1 and landscape games read mg2, each filling the inherited
		// MoreGamesURL and ExitPageURL.
		if (AdIDs.IsPortraitGame) {
			MoreGamesURL = xmlDoc.SelectNodes ("gameconfigs/mg1")[0].Attributes.GetNamedItem ("linkto").Value;
			ExitPageURL = xmlDoc.SelectNodes ("gameconfigs/mg1")[0].Attributes.GetNamedItem ("exitlinkto").Value;
		} else {
			MoreGamesURL = xmlDoc.SelectNodes ("gameconfigs/mg2")[0].Attributes.GetNamedItem ("linkto").Value;
			ExitPageURL = xmlDoc.SelectNodes ("gameconfigs/mg2")[0].Attributes.GetNamedItem ("exitlinkto").Value;
		}

		if(xmlDoc.SelectNodes ("gameconfigs/AdDelay").Count>0)
		{
			string timeDelayString = xmlDoc.SelectNodes("gameconfigs/AdDelay")[0].Attributes.GetNamedItem("seconds").Value;
			// The config writes decimals with a dot, whatever the device's own separator.
			AdIDs.AdDelayTime = float.Parse(timeDelayString, CultureInfo.InvariantCulture);
		}
		// The popup icon downloads start here and run alongside the menu ad path below.
		ReadPopupData();

		// The menu ad needs both the config flag and reachability. Otherwise the next scene loads
		// after NextLevelLoadTime.
		if (IsMenuAdOn && IsInternetAvailable ()) {
			StartCoroutine (showMenuAd ());
		} else {
			StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
		}
		// StartCoroutine returns at the coroutine's first yield, so this runs before any menu ad
		// download finishes.
		GPlus.Instance.Create();
	}

	/// <summary>
	/// Each popup node must have leftlinkto, rightlinkto, lefticonlinkto and righticonlinkto. Each
	/// section starts its icon download right after reading its URLs, so the three downloads
	/// overlap.
	/// </summary>
	public void ReadPopupData()
	{
		MenuPopup = new AdDetails ();
		LevelCompletePopup = new AdDetails ();
		LevelFailPopup = new AdDetails ();

		//MenuPoup
		MenuPopup.LeftIconURL = xmlDoc.SelectNodes ("gameconfigs/menupopup")[0].Attributes.GetNamedItem ("leftlinkto").Value;
		MenuPopup.RightIconURL = xmlDoc.SelectNodes ("gameconfigs/menupopup")[0].Attributes.GetNamedItem ("rightlinkto").Value;
		MenuPopup.LeftIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/menupopup")[0].Attributes.GetNamedItem ("lefticonlinkto").Value;
		MenuPopup.RightIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/menupopup")[0].Attributes.GetNamedItem ("righticonlinkto").Value;

		StartCoroutine (saveMenuTextures ());


		LevelCompletePopup.LeftIconURL = xmlDoc.SelectNodes ("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem ("leftlinkto").Value;
		LevelCompletePopup.RightIconURL = xmlDoc.SelectNodes ("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem ("rightlinkto").Value;
		LevelCompletePopup.LeftIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem ("lefticonlinkto").Value;
		LevelCompletePopup.RightIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/levelcompletepopup")[0].Attributes.GetNamedItem ("righticonlinkto").Value;

		StartCoroutine (saveLevelCompleteTextures ());


		LevelFailPopup.LeftIconURL = xmlDoc.SelectNodes ("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem ("leftlinkto").Value;
		LevelFailPopup.RightIconURL = xmlDoc.SelectNodes ("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem ("rightlinkto").Value;
		LevelFailPopup.LeftIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem ("lefticonlinkto").Value;
		LevelFailPopup.RightIconTextureURL = xmlDoc.SelectNodes ("gameconfigs/levelfailpopup")[0].Attributes.GetNamedItem ("righticonlinkto").Value;

		StartCoroutine (saveLevelFailTextures ());

	}

	/// <summary>
	/// The left icon downloads first and then the right. A failed download leaves that texture null
	/// and does not stop the other one.
	/// </summary>
	public IEnumerator saveMenuTextures()
	{
		WWW www = new WWW (MenuPopup.LeftIconTextureURL);
		yield return www;
		if (www.error == null) {
			MenuPopup.LeftIconTexture = www.texture; 
		}

		www = new WWW (MenuPopup.RightIconTextureURL);
		yield return www;
		if (www.error == null) {
			MenuPopup.RightIconTexture = www.texture; 
		}
	}

	/// <summary>
	/// Same two-step download as saveMenuTextures, for the level-complete popup.
	/// </summary>
	public IEnumerator saveLevelCompleteTextures()
	{
		WWW www = new WWW (LevelCompletePopup.LeftIconTextureURL);
		yield return www;
		if (www.error == null) {
			LevelCompletePopup.LeftIconTexture = www.texture; 
		}

		www = new WWW (LevelCompletePopup.RightIconTextureURL);
		yield return www;
		if (www.error == null) {
			LevelCompletePopup.RightIconTexture = www.texture; 
		}
	}
	/// <summary>
	/// Same two-step download as saveMenuTextures, for the level-fail popup.
	/// </summary>
	public IEnumerator saveLevelFailTextures()
	{
		WWW www = new WWW (LevelFailPopup.LeftIconTextureURL);
		yield return www;
		if (www.error == null) {
			LevelFailPopup.LeftIconTexture = www.texture; 
		}

		www = new WWW (LevelFailPopup.RightIconTextureURL);
		yield return www;
		if (www.error == null) {
			LevelFailPopup.RightIconTexture = www.texture; 
		}
	}


	/// <summary>
	/// Loads the scene named by AdIDs.NextLevel after waitTime seconds. Several paths schedule it,
	/// and each call starts its own load.
	/// </summary>
	public IEnumerator LoadNextLevel(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel (AdIDs.NextLevel);
	}

	private IEnumerator showMenuAd ()
	{
		if (isMenuAdShown)
			yield break;
		
		// img1 is the portrait image and img2 the landscape one.
		if (AdIDs.IsPortraitGame) {
			MenuAdImageURL = xmlDoc.SelectNodes ("gameconfigs/mpad")[0].Attributes.GetNamedItem ("img1").Value;
		} else {
			MenuAdImageURL = xmlDoc.SelectNodes ("gameconfigs/mpad")[0].Attributes.GetNamedItem ("img2").Value;
		}
		
		
		WWW www = new WWW (MenuAdImageURL);
		yield return www;

		// On failure the next scene is scheduled anyway, so startup still moves on without the ad.
		if (www.error == null) {
			MenuAdTexture = www.texture;
			isMenuAdShown = true;			
			createMenuAd ();
		} else {
			StartCoroutine(LoadNextLevel(AdIDs.NextLevelLoadTime));
		}
	}

	/// <summary>
	/// The coroutine pauses at its first yield, even with a zero wait, so the URL opens before the
	/// scene load begins on a later frame.
	/// </summary>
	public void LoadMarketURL ()
	{
		string marketURL = xmlDoc.SelectNodes ("gameconfigs/mpad")[0].Attributes.GetNamedItem ("linkto").Value;
		StartCoroutine (LoadNextLevel (0));
		Application.OpenURL (marketURL);
	}

	public void CloseMenuAd ()
	{
		// Waits half a second before the next scene loads.
		StartCoroutine (LoadNextLevel (0.5f));
	}

	/// <summary>
	/// Does nothing if a MenuAdButtonHandler already exists in the scene. The first renderer is
	/// stretched to the orthographic view: size 5 at aspect 16:9 gives 17.78 by 10. The second
	/// renderer's x is set to width/2 minus its own x scale. This needs at least two renderers in
	/// the prefab, in that child order.
	/// </summary>
	void createMenuAd ()
	{
		if(FindObjectOfType<MenuAdButtonHandler>())
			return;
		GameObject menuAdObj = Instantiate (Resources.Load ("Prefabs/MenuAd")) as GameObject;
		Renderer[] allrenderers = menuAdObj.GetComponentsInChildren<Renderer> ();
		float height = Camera.main.orthographicSize * 2f;
		float width = Camera.main.aspect * height;
		allrenderers [0].transform.localScale = new Vector3 (width, height, 1);
		allrenderers [0].material.mainTexture = MenuAdTexture;

		allrenderers [1].transform.position = new Vector3 (width / 2f - allrenderers [1].transform.localScale.x, allrenderers [1].transform.position.y, allrenderers [1].transform.position.z);
	}

	/**
	 * Load XML Using XMLDocument. Its better than TextAsset.Text as XMLDocument will do XML
	 * Validation also.
	 * This function will be called only when the online XML could not be loaded.
	 * */
	void LoadLocalXML() {
		
		// Resources.Load takes names without an extension, so "config.xml" becomes "config".
		// AdIDs.Resources_XML_FileName itself is rewritten. A missing resource gives a null
		// TextAsset, whose exception the general catch swallows, leaving xmlDoc as a new document
		// with no content.
		try {
			xmlDoc = new XmlDocument ();
			if(AdIDs.Resources_XML_FileName.EndsWith(".xml"))
				AdIDs.Resources_XML_FileName = AdIDs.Resources_XML_FileName.Substring(0,AdIDs.Resources_XML_FileName.Length-4);
			
			TextAsset localXmlFile = (TextAsset)Resources.Load (AdIDs.Resources_XML_FileName);
			xmlDoc.LoadXml (localXmlFile.text);
			
		} catch (XmlException xEx) {
			BribeviaDebug.LogError("Bribevia XML reading error please check resources xml file name with the name you have given "+xEx.Message);
		}catch (System.Exception) {
			Debug.Log("Exception ");
		} 
	}

	/// <summary>
	/// Writes into Resources/EditorDetails.xml under the project's data folder. Each adsetup
	/// element found anywhere by // gets its AdIDs value, and elements absent from the file are
	/// skipped, not created. Numbers are written in invariant culture, so 1.5 is stored as "1.5"
	/// and GetAdDetails can parse it back. The bool is stored as "True" or "False", which
	/// bool.Parse accepts.
	/// </summary>
	public static void SaveAdDetails()
	{
		string filePath = Application.dataPath +"/Resources/EditorDetails.xml";
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(filePath);

		XmlNodeList allNodes = xmlDoc.SelectNodes("//adsetup/AdmobID");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.Admob_ID;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/AppodealKey");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.AppodealKey;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/XmlUrl");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.XML_Url;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/BackUpXmlUrl");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.Backup_XML_Url;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/LocalXmlFileName");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.Resources_XML_FileName;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/XmlID");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.Xml_ID.ToString();
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/IsPortraitGame");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.IsPortraitGame.ToString();
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/NextLevel");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.NextLevel;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/LevelLoadTime");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.NextLevelLoadTime.ToString(CultureInfo.InvariantCulture);
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/AdDelayTime");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.AdDelayTime.ToString(CultureInfo.InvariantCulture);
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/ClientID");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.ClientID;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/LeaderBoardID");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.LeaderBoardID;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/MarketLink");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.GameUrl;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GameName");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.GameName;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GameCaption");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.GameCaption;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GameIconURL");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.IconURL;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GameDescription");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.Description;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GamePackageName");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.GamePackageName;
		}

		allNodes = xmlDoc.SelectNodes("//adsetup/GoogleIABKey");
		foreach(XmlNode node in allNodes)
		{
			node.InnerText = AdIDs.GoogleIABKey;
		}

		xmlDoc.Save(filePath);
	}

	/// <summary>
	/// Reads the EditorDetails resource that SaveAdDetails writes. The paths are relative, so
	/// adsetup must be the root element, and every listed element must exist.
	/// </summary>
	public static void GetAdDetails()
	{
		XmlDocument xmlDoc = new XmlDocument();
		string editorData = (Resources.Load("EditorDetails") as TextAsset).text;
		xmlDoc.LoadXml(editorData);
		AdIDs.Admob_ID = xmlDoc.SelectNodes("adsetup/AdmobID")[0].InnerText;
		AdIDs.AppodealKey = xmlDoc.SelectNodes("adsetup/AppodealKey")[0].InnerText;
		AdIDs.XML_Url = xmlDoc.SelectNodes("adsetup/XmlUrl")[0].InnerText;
		AdIDs.Backup_XML_Url = xmlDoc.SelectNodes("adsetup/BackUpXmlUrl")[0].InnerText;
		AdIDs.Resources_XML_FileName = xmlDoc.SelectNodes("adsetup/LocalXmlFileName")[0].InnerText;
		AdIDs.Xml_ID = int.Parse(xmlDoc.SelectNodes("adsetup/XmlID")[0].InnerText);
		AdIDs.IsPortraitGame = bool.Parse(xmlDoc.SelectNodes("adsetup/IsPortraitGame")[0].InnerText);
		AdIDs.NextLevel = xmlDoc.SelectNodes("adsetup/NextLevel")[0].InnerText;
		AdIDs.NextLevelLoadTime = float.Parse(xmlDoc.SelectNodes("adsetup/LevelLoadTime")[0].InnerText, CultureInfo.InvariantCulture);
		AdIDs.ClientID = xmlDoc.SelectNodes("adsetup/ClientID")[0].InnerText;
		AdIDs.LeaderBoardID = xmlDoc.SelectNodes("adsetup/LeaderBoardID")[0].InnerText;
		AdIDs.GameUrl = xmlDoc.SelectNodes("adsetup/MarketLink")[0].InnerText;
		AdIDs.GameName = xmlDoc.SelectNodes("adsetup/GameName")[0].InnerText;
		AdIDs.GameCaption = xmlDoc.SelectNodes("adsetup/GameCaption")[0].InnerText;
		AdIDs.IconURL = xmlDoc.SelectNodes("adsetup/GameIconURL")[0].InnerText;
		AdIDs.Description = xmlDoc.SelectNodes("adsetup/GameDescription")[0].InnerText;
		AdIDs.GamePackageName = xmlDoc.SelectNodes("adsetup/GamePackageName")[0].InnerText;
		AdIDs.GoogleIABKey = xmlDoc.SelectNodes("adsetup/GoogleIABKey")[0].InnerText;
		
		
	}

	/// <summary>
	/// True for carrier data or local network reachability, and false otherwise. It does not test
	/// whether any server answers.
	/// </summary>
	public static bool IsInternetAvailable()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			return true;
		} else {
			return false;
		}
	}
}

/// <summary>
/// Holds one popup's two link URLs, two icon image URLs and the icon textures, which are filled in
/// when their downloads succeed.
/// </summary>
public class AdDetails
{
	public string LeftIconURL,RightIconURL,LeftIconTextureURL,RightIconTextureURL;
	public Texture2D LeftIconTexture,RightIconTexture;
}
