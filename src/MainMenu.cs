/*
 * Holds fixed game tuning values and drives Google Mobile Ads: a lazily built banner, and a shared
 * interstitial that is tried on every second request and reloaded after each show. All ad state is
 * static, so every caller shares one banner, one interstitial and one request counter. Ads exist
 * only while VPConfigUtils.TURN_ON_ADMOB_OFFLINE is on; with it off, getInterstitialAd returns
 * null and the interstitial path does nothing. Ad requests are built from targeting options stored
 * in PlayerPrefs, where the value "disable" means the option is left out.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MainMenu{

		
	private bool isShowAds;
	/// <summary>
	/// Shared interstitial; getInterstitialAd creates it on demand and loadInterAds destroys and
	/// replaces it.
	/// </summary>
	private static InterstitialAd interstitial;
	/// <summary>
	/// Shared by showBannerAd and hideBannerView; created on first use and never replaced.
	/// </summary>
	private static BannerView bannerView;
	private static bool firstShowInterstitialaAd = false;
	/// <summary>
	/// Counts showInterstitialAd calls since the last successful show; only a show resets it to 0.
	/// </summary>
	private static int countToShowInterstitialAd = 0;
	private bool ALWAY_SHOW_BANNER;
	
		public static string ADMOB_LOCATION="ADMOB_LOCATION";
		public static string GOOGLE_PLUS_LOCATION="GOOGLE_PLUS_LOCATION";

		//Admob
		private const string TIME_GAME_OVER="TIME_GAME_OVER";
		private const string TIME_FAULT="TIME_FAULT";
		private const string TIME_WIN="TIME_WIN";
		private const string TIME_SHOW_BANNER="TIME_SHOW_BANNER";
		private const string TIME_RESET_CYCLE="TIME_RESET_CYCLE";
		private const string TIME_BONUS="TIME_BONUS";
		private const string DEAL_CARD_TYPE="DEAL_CARD_TYPE";
		private const string TIME_HIDE_BANNER="TIME_HIDE_BANNER";
		public const string YOUR_AD_UNIT_ID="YOUR_AD_UNIT_ID";
		private const string MORE_GAME="MORE_GAME";
		private const string MORE_TEXT_GAME="MORE_TEXT_GAME";
		public const string YOUR_AD_INTERSTITIAL_ID="YOUR_AD_INTERSTITIAL_ID";
		private const string TOTAL_INTER_ADS="TOTAL_INTER_ADS";
		
		
		
		private const string TOTAL_LOSE_TO_FAKE="TOTAL_LOSE_TO_FAKE";
		private const string CARD_PUSH_DISTANCE="CARD_PUSH_DISTANCE";
		private const string POT_SCALE="POT_SCALE";
		private const string PLAYER_GRID_SCALE="PLAYER_GRID_SCALE";
		private const string USE_GET_CARD_SERVER="USE_GET_CARD_SERVER";
		private const string VERSION_WIN8="VERSION_WIN8";
		private const string VERSION_IOS="VERSION_IOS";
		private const string VERSION_ANDROID="VERSION_ANDROID";
		private const string URL_WIN8="URL_WIN8";
		private const string URL_ANDROID="URL_ANDROID";
		private const string URL_IOS="URL_IOS";
		private const string TIME_TO_QUIT="TIME_TO_QUIT";
		private const string PACKAGE_NAME_ANDROID="PACKAGE_NAME_ANDROID";
		private const string PACKAGE_NAME_IOS="PACKAGE_NAME_IOS";
		private const string PACKAGE_NAME_WIN8="PACKAGE_NAME_WIN8";

		
		private const string HIDDEN_ADS_LINK="HIDDEN_ADS_LINK";
		//advance admob setting
		private const string KEYWORD_ADS="KEYWORD_ADS";
		private const string SEX_ADS="SEX_ADS";
		private const string EXTRA_ADS="EXTRA_ADS";
	public static string SCORE_WIN = "SCORE_WIN";
	public static string GOOGLE_PLUS_ID = "GOOGLE_PLUS_ID";
		
	public static string TOTAL_FAIL_DEUCE = "TOTAL_FAIL_DEUCE";
	public static string TOTAL_AK_DEUCE = "TOTAL_AK_DEUCE";
	public static string TOTAL_AK_PAIR_DEUCE = "TOTAL_AK_PAIR_DEUCE";
	public static string TOTAL_AK_FOUR = "TOTAL_AK_FOUR";
	public static string TOTAL_STRAIGH_PAIR = "TOTAL_STRAIGH_PAIR";
		

	public static void actionUtils(){
		
		showInterstitialAd();
	}

	/// <summary>
	/// These settings return fixed values and read nothing from PlayerPrefs.
	/// </summary>
	public static bool isUseFakeCard(){
		return true;
	}
	
	public static bool isWP8SmartBanner(){
		return false;
	}
	public static bool isDealCardNormal(){
			
		return true;
	}
	
	public static int totalLoseToFake(){
		
		return 0;
	}
			
	public static float timeToQuit(){
			
		return 0.1f;
	}
			
	public static int cardPushDistance(){ 
		return 25; 
	}
	public static int scoreWinWhite(){ 
			
				return 7; 
			}
	public static int total_ak_deuce(){ 
					
						return 3; 
					}
	public static int total_ak_pair_deuce(){ 
							
						return 5; 
					}
	public static int total_ak_four(){ 
									
								return 7; 
							}
			
	public static int total_StraightPair(){ 
										
									return 7; 
								}
	public static int totalFailDeuce(){ 
			
											
						return 3; 
					}
	public static float potScale(){ 
		return 2.2f; 
	}
	public static float timeGameOver(){ 
		return 3f; 
	}
	public static float timeFault(){ 
		return 2f; 
	}
	public static float timeResetCycle(){ 
		return 1f; 
	}
	public static float timeWin(){ 
		return 2f;
	}
	public static float timeBonus(){
		return 2f; 
	}
		
	/// <summary>
	/// Both load handlers only log; they do not touch the show counter.
	/// </summary>
	public static void HandleInterAdLoaded (object sender, EventArgs args)
	{
		Debug.Log ("----------HandleInterAdLoaded event loaded------.");
	}
		
	public static void HandleInterAdFailLoaded (object sender, EventArgs args)
	{
		Debug.Log ("----------HandleInterAdFailLoaded event failll------.");
	}
	/// <summary>
	/// Trace with ads on: call 1 sets the count to 1 and returns. Call 2 shows the ad if it has
	/// loaded, resets the count and starts the next load. If it has not loaded, call 2 does
	/// nothing, and calls 3 onward each start a fresh load, because the count keeps rising until a
	/// show resets it.
	/// </summary>
	public static void showInterstitialAd()
	{
		if (getInterstitialAd() != null) {
			
				countToShowInterstitialAd++;
			
			if(countToShowInterstitialAd <2){
				Debug.Log (" getInterstitialAd().IsLoaded()--- counting ++ " +  getInterstitialAd().IsLoaded() );
				return ;
			}
			
			if (getInterstitialAd().IsLoaded())
			{
				getInterstitialAd().Show();
				Debug.Log (" getInterstitialAd().IsLoaded()--- show for first" +  getInterstitialAd().IsLoaded() );
				countToShowInterstitialAd = 0;
				loadInterAds();
			}else{
				Debug.Log (" getInterstitialAd().IsLoaded()--- " +  getInterstitialAd().IsLoaded() );
				
				if(countToShowInterstitialAd >=3){
					loadInterAds();
					Debug.Log (" getInterstitialAd().IsLoaded()--- qua nhieu lai reload " +  getInterstitialAd().IsLoaded() );
				}
				
			}
		}
	}
	public static void showBannerAd()
	{
		// getBannerView runs first, so the banner is created even when ads are off; only Show is
		// gated by the flag.
		if(getBannerView() != null  && VPConfigUtils.TURN_ON_ADMOB_OFFLINE)
		{
			getBannerView().Show();
		}
		
	}
	public static void hideBannerView(){
		Debug.Log ("hideBannerAd");
		// Calling this before any show still creates the banner through getBannerView.
		if(getBannerView() != null)
		{
			getBannerView().Hide();
		}
		
	}
	public static BannerView getBannerView()
	{
		if (bannerView == null)
		{
			// SPConstant.isAdsTop is read only here, on first creation, so later changes do not
			// move the banner.
			bannerView = new BannerView(SPConstant.BANNER_NHO, AdSize.SmartBanner, (SPConstant.isAdsTop)? AdPosition.Top: AdPosition.Bottom);			
		}
		
		return bannerView;
	}
	public static string keywordAds(){
		return PlayerPrefs.GetString (KEYWORD_ADS, "disable");
	}
	public static string sexAds(){
		return PlayerPrefs.GetString (SEX_ADS, "disable");
	}
	public static string extraAds(){
		return PlayerPrefs.GetString (EXTRA_ADS, "disable");
	}
	/// <summary>
	/// Each option is read again from PlayerPrefs at every use. An exception while reading or
	/// adding is logged, and the request is still built with whatever was added before it.
	/// </summary>
	public static GoogleMobileAds.Api.AdRequest getAdRequest(){
		AdRequest.Builder builder = new AdRequest.Builder();


		
		try{

			if(!sexAds().Equals("disable")){
				// Only the exact value "female" gives Female; any other value except "disable"
				// gives Male.
				builder.SetGender (sexAds ().Equals ("female") ? GoogleMobileAds.Api.Gender.Female : GoogleMobileAds.Api.Gender.Male);
				Debug.Log ("added sexAds: " + sexAds ());
			}
			if(!keywordAds().Equals("disable")){
				builder.AddKeyword (keywordAds ());
				Debug.Log ("added keywordAds: " + keywordAds ());
			}
			if(!extraAds().Equals("disable")){
				// Extras are space-separated key,value pairs: "a,1 b,2" adds two extras, while
				// "c,1,2" or "d" splits into the wrong number of parts and is skipped; repeated
				// spaces give empty entries, which are skipped too.
				string[] extrasets = extraAds ().Trim ().Split (' ');
				foreach (string extrapair in extrasets) {
					if(string.IsNullOrEmpty(extrapair)){
						continue;
					}
					string[] extraval = extrapair.Trim ().Split (',');
					if(extraval.Length == 2){
						builder.AddExtra (extraval [0].Trim (), extraval [1].Trim ());
						Debug.Log ("added extra: " + extraval [0] + " |value: " + extraval [1]);
					}
				}
			}
		} catch (Exception e){
			Debug.LogError (e);
		}
		return builder.Build ();
	}
	/// <summary>
	/// Needs ads on: with TURN_ON_ADMOB_OFFLINE off, getInterstitialAd returns null and the LoadAd
	/// call has no instance to work on.
	/// </summary>
	public static void loadInterAds(){
		// Destroying and clearing the old instance makes getInterstitialAd create a new one. The
		// handlers are attached after LoadAd, on that same instance.
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = null;
		getInterstitialAd ().LoadAd (getAdRequest());
		
		getInterstitialAd ().AdLoaded += HandleInterAdLoaded;		
		getInterstitialAd ().AdFailedToLoad += HandleInterAdFailLoaded;
	}
	public static InterstitialAd getInterstitialAd()
	{
		
		// The flag is checked on every call, so turning it off hides an existing instance from
		// callers without destroying it.
		if(!VPConfigUtils.TURN_ON_ADMOB_OFFLINE){
			return null;
		}
		
		if (interstitial == null) 
		{
			interstitial = new InterstitialAd(SPConstant.BANNER_TO);
		}
		return interstitial;
	}
	

}
