/*
 * Holds program-wide settings as public static fields: debug and resume flags, a version number, a
 * config URL, four card lists, grid scales, banner positions and banner ad unit ids for Android,
 * iOS and Windows Phone. None of them is readonly or const, so any code can reassign them at
 * runtime and every later reader sees the new value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SPConstant
{
	/// <summary>
	/// Has no initializer, so it stays null until some code assigns it.
	/// </summary>
	public static string IMG_POKER;

	public static bool WHELL_CLOCK = true;

	public static bool DEBUG = false;

	public static float BotThingkingTime = 1f;

	public static int Version = 8;

	public static string URL_CONFIG = "http://config-host.example/joker/tlmn/configv4/";

	public static bool useFixCards = false;

	/// <summary>
	/// Each of the four lists starts empty and is shared by every reader, so adding to one changes
	/// it for all.
	/// </summary>
	public static List<OfflineSimpleCard> cardList1 = new List<OfflineSimpleCard>();

	public static List<OfflineSimpleCard> cardList2 = new List<OfflineSimpleCard>();

	public static List<OfflineSimpleCard> cardList3 = new List<OfflineSimpleCard>();

	public static List<OfflineSimpleCard> cardList4 = new List<OfflineSimpleCard>();

	public static bool RESUME = false;

	public static bool isAdsTop = true;

	/// <summary>
	/// Each scale keeps z at 1, so only x and y change; GRID_SCALE_2 is 2.1 times GRID_SCALE_1 on
	/// both.
	/// </summary>
	public static Vector3 GRID_SCALE_1 = new Vector3(1f, 1f, 1f);

	public static Vector3 GRID_SCALE_2 = new Vector3(2.1f, 2.1f, 1f);

	public static Vector3 PLAYER_GRID_SCALE = new Vector3(1.6f, 1.7f, 1f);

	public static Vector3 PLAYER_GRID_SCALE_3x4 = new Vector3(1.5f, 1.5f, 1f);

	/// <summary>
	/// The two banner positions mirror each other on y: 250 above and -250 below the origin.
	/// </summary>
	public static Vector3 AppBannerTopPos = new Vector3(0f, 250f, 0f);

	public static Vector3 AppBannerBottomPos = new Vector3(0f, -250f, 0f);

	public static string BANNER_NHO = "YOUR_ANDROID_SMALL_BANNER_AD_UNIT_ID";

	public static string BANNER_TO = "YOUR_ANDROID_LARGE_BANNER_AD_UNIT_ID";

	public static string BANNER_NHO_IOS = "YOUR_IOS_SMALL_BANNER_AD_UNIT_ID";

	public static string BANNER_TO_IOS = "YOUR_IOS_LARGE_BANNER_AD_UNIT_ID";

	public static string BANNER_NHO_WP = "YOUR_WP_SMALL_BANNER_AD_UNIT_ID";

	public static string BANNER_TO_WP = "YOUR_WP_LARGE_BANNER_AD_UNIT_ID";
}
