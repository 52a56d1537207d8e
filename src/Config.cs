/*
 * Holds the program's settings as public static fields with starting values: server address and
 * port, zone, game lists, payment switches, version numbers and packaging strings. Nothing here
 * reads or checks them, and since none is readonly or const, any code may change them at run time.
 */
using UnityEngine;
using System.Collections.Generic;

public class Config
{
	public static string[] arrServerNames = new string[]{"play.example","play-vn.example"};
	public static string serverName = "play-main.example";
	public static int serverPort = 9933;
	
	public static string zoneName = "southernpoker";
	/// <summary>
	/// Starts at -1, which lies outside every index of arrServerNames.
	/// </summary>
	public static int backupServerIndex = -1;
	public static bool multiExe = false;
	
	public static bool logToServer = false;
	
	/// <summary>
	/// Both lists start with the same six entries but are separate objects, so changing one leaves
	/// the other as it is.
	/// </summary>
	public static List<string> LIST_READY_GAMES = new List<string>(){"TLMN","BACAY","POKER","LIENG","TLOFFLINE","SAM"};
	public static List<string> LIST_DEV_GAMES = new List<string>(){"TLMN","BACAY","POKER","LIENG","TLOFFLINE","SAM"};
	
	public static bool turnOnInapp = true;
	public static bool turnOnSms = true;
	public static bool turnOnCard = true;
	
	/// <summary>
	/// Nothing here keeps the numeric code and the display name in step.
	/// </summary>
	public static int versionCode = 12;
	public static string versionName = "Ver:1.11";
	public static int settingVersionCode = 115;
	public static string settingVersionName = "1.11";
	public static string defaultGame = string.Empty;
	
	public static string package_name = "vn.com.tlmn.online";
	public static string default_cp = "fox_tienlenpro";
	public static string pushNotifiactionID = "YOUR_PUSH_NOTIFICATION_APP_ID";
	public static string googleProjectID = "YOUR_GOOGLE_PROJECT_ID";
	public static string inappAndroidKeyHash = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public static string settingKeyStore = "user";
	public static string settingLogo = "LOGO_TIENLEN_PRO";
	public static string settingProductName = "Tien Len Pro";
	public static string settingAliasName = "vn.com.tlmn.online";
}
