/// <summary>
/// Ad and config settings, read from Resources/EditorDetails.xml by DaldaLorReadXML.GetAdDetails.
/// </summary>
public static class AdIDs {
	/// <summary>
	/// All fields are static with no initializers, so until the reader fills them the strings are
	/// null, Xml_ID is 0, IsPortraitGame is false and both floats are 0.
	/// </summary>
	public static string XML_Url;
	public static string Backup_XML_Url;
	public static string Resources_XML_FileName;
	public static string NextLevel;
	public static string Admob_ID;
	public static string AppodealKey;
	public static string ClientID;
	public static string LeaderBoardID;
	public static string GameUrl;
	public static string GameName;
	public static string GameCaption;
	public static string IconURL;
	public static string Description;
	public static string GamePackageName;
	public static string GoogleIABKey;
	public static int Xml_ID;
	public static bool IsPortraitGame;
	public static float NextLevelLoadTime;
	public static float AdDelayTime;
}
