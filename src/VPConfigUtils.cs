/*
 * Client settings live in static fields with built-in defaults, and SetInfo overwrites them from a
 * server SFSObject. Settings keyed by game come from dictionaries that SetInfo fills. Their
 * getters fall back to the global defaults when a game has no entry. Code that needs server values
 * should check IsLoaded, which turns true once SetInfo has run.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class VPConfigUtils : MonoBehaviour {
		public static bool IS_VPCONFIG_LOADED = false;
		
		public static string URL_PHOTO = "http://photos.example";
		private static string URL_SERVER;
	
		public static string PERM_FACEBOOK = "email,public_profile,user_friends";
	public static string ANALYTIC_ID;
		public static string UPDATE_LINK = "http://updates.example/update";

		/// <summary>
		/// These three are fallbacks. SetInfo replaces them, and the getters return them for any
		/// game id without its own entry.
		/// </summary>
		private static int MIN_ROOM_CHIP_PER = 5;
		private static int[] MIN_ROOM_CHIPS = new int[] {100,500,1000,20000,50000};
		private static int[] GROUP_THINKING_TIME = new int[]{10, 20, 25, 30, 50};

		public static int TURN_ON_SUGGESTION = 1;
		public static bool TURN_ON_INAPP = true;
		public static bool TURN_ON_SMS = true;
		public static bool TURN_ON_CARD = true;
		public static bool TURN_ON_ATM = false;
		public static string HOT_LINE = "10000000";
		public static float RECONNECT_TIMEOUT = 8f;
		public static bool TURN_ON_ADMOB_OFFLINE = true;

		public static bool TURN_ON_ADMOB_ONLINE = true;
		public static int ADMOB_FREQUENCE = 300;
		public static int OFFLINE_ADMOB_FREQUENCE = 1;//how many time each hour

		public static string PING_IP = "8.8.8.8";
		public static int PINGPONG_TIME = 30;
		public static int IP_PING_TIME = 2;
		public static List<string> LIST_GAMES_ID = new List<string>();

	/// <summary>
	/// Keyed by game id. They are filled only when the server sends LIST_GAME_ID and the matching
	/// suffixed key for that game.
	/// </summary>
	public static Dictionary<string,int> dictionaryMinChipPer = new Dictionary<string, int>();
	public static Dictionary<string,int[]> dictionaryMinChips = new Dictionary<string, int[]>();
	public static Dictionary<string,int[]> dictionaryThinkingTimes = new Dictionary<string, int[]>();

		/// <summary>
		/// SetInfo writes into this existing array. Positions the server does not supply keep their
		/// previous numbers.
		/// </summary>
		public static int[] PING_CONSTANT = new int[]{100,150,200,300,350};

		/// <summary>
		/// Returns the stored array itself, so a caller that edits it changes the shared setting.
		/// </summary>
		public static int[] GetMinRoomChips(string gameId) {
				if(dictionaryMinChips.ContainsKey(gameId))
						return dictionaryMinChips[gameId];
				return MIN_ROOM_CHIPS;
		}

		public static int GetMinRoomChipPer(string gameId) {
				if(dictionaryMinChipPer.ContainsKey(gameId))
						return dictionaryMinChipPer[gameId];
				return MIN_ROOM_CHIP_PER;
		}
		
		public static int[] GetGroupThinkingTimes(string gameId) {
				if(dictionaryThinkingTimes.ContainsKey(gameId))
						return dictionaryThinkingTimes[gameId];
				return GROUP_THINKING_TIME;
		}

		/// <summary>
		/// Keys guarded by ContainsKey are optional. MIN_ROOM_CHIP, GROUP_THINKING_TIME,
		/// MIN_ROOM_CHIP_PER and TURN_ON_SUGGESTION are read without a guard, as are the TURN_ON
		/// flags that Config enables. The loaded flag is set before any parsing. If a later Parse
		/// throws, the flag stays true and only the fields before it are updated.
		/// </summary>
		public static void SetInfo(SFSObject dataObject) {
				IS_VPCONFIG_LOADED = true;
				Debug.Log(" VPConfig --------- dataObject: " + dataObject.GetDump());

				if(dataObject.ContainsKey("UPDATE_LINK"))
						UPDATE_LINK = dataObject.GetUtfString("UPDATE_LINK");

				if(dataObject.ContainsKey("PING_IP"))
						PING_IP = dataObject.GetUtfString("PING_IP");

				if(dataObject.ContainsKey("PINGPONG_TIME"))
						PINGPONG_TIME = int.Parse(dataObject.GetUtfString("PINGPONG_TIME").Trim());

				if(dataObject.ContainsKey("IP_PING_TIME"))
						IP_PING_TIME = int.Parse(dataObject.GetUtfString("IP_PING_TIME").Trim());

				

				// A comma list such as "100,500,1000" becomes {100,500,1000}. The array length
				// follows the number of entries.
				string[] minChips = dataObject.GetUtfString("MIN_ROOM_CHIP").Split(',');						
				MIN_ROOM_CHIPS = new int[minChips.Length];
				for(int i = 0; i < minChips.Length; i++) {
						MIN_ROOM_CHIPS[i] = int.Parse(minChips[i]);
				}
				
				string[] thinkingTimes = dataObject.GetUtfString("GROUP_THINKING_TIME").Split(',');						
				GROUP_THINKING_TIME = new int[thinkingTimes.Length];
				for(int i = 0; i < thinkingTimes.Length; i++) {
						GROUP_THINKING_TIME[i] = int.Parse(thinkingTimes[i]);
				}

				Debug.Log(" VPConfig --------- dataObject: " + GROUP_THINKING_TIME[0]);

				MIN_ROOM_CHIP_PER = int.Parse(dataObject.GetUtfString("MIN_ROOM_CHIP_PER").Trim());
				
				TURN_ON_SUGGESTION = int.Parse(dataObject.GetUtfString("TURN_ON_SUGGESTION").Trim());
				// The local Config switch takes priority. When it is off, the flag is forced false
				// and the server value is not read. bool.Parse accepts "true" or "false" in any
				// case.
				if(Config.turnOnInapp)
					TURN_ON_INAPP = bool.Parse(dataObject.GetUtfString("TURN_ON_INAPP").Trim());
					else
					TURN_ON_INAPP = false;
				
				if(Config.turnOnCard)	
					TURN_ON_CARD = bool.Parse(dataObject.GetUtfString("TURN_ON_CARD").Trim());
					else
						TURN_ON_CARD = false;

				if(Config.turnOnSms)
					TURN_ON_SMS = bool.Parse(dataObject.GetUtfString("TURN_ON_SMS").Trim());
					else
						TURN_ON_SMS = false;
				
				if(dataObject.ContainsKey("HOT_LINE"))
					HOT_LINE = dataObject.GetUtfString("HOT_LINE");
				
				// Parsed with the invariant culture, so "8.5" reads as 8.5 whatever the device
				// locale.
				if(dataObject.ContainsKey("RECONNECT_TIMEOUT"))
					RECONNECT_TIMEOUT = float.Parse(dataObject.GetUtfString("RECONNECT_TIMEOUT").Trim(), System.Globalization.CultureInfo.InvariantCulture);
				
				// Expects two comma-separated flags, offline first, then online. For example,
				// "1,0" gives offline true and online false. Only "1" counts as on. Any count
				// other than two leaves both flags unchanged.
				if(dataObject.ContainsKey("TURN_ON_ADMOB")) {
						string[] turnOnAdmob = dataObject.GetUtfString("TURN_ON_ADMOB").Trim().Split(',');
						if(turnOnAdmob.Length == 2) {
								TURN_ON_ADMOB_OFFLINE = turnOnAdmob[0].Equals("1");
								TURN_ON_ADMOB_ONLINE = turnOnAdmob[1].Equals("1");
						}
				}
				
				if(dataObject.ContainsKey("ADMOB_FREQUENCE"))
					ADMOB_FREQUENCE = int.Parse(dataObject.GetUtfString("ADMOB_FREQUENCE").Trim());
				
				if(dataObject.ContainsKey("OFFLINE_ADMOB_FREQUENCE"))
					OFFLINE_ADMOB_FREQUENCE = int.Parse(dataObject.GetUtfString("OFFLINE_ADMOB_FREQUENCE").Trim());
				
				// The dictionaries are cleared and rebuilt only when LIST_GAME_ID is present. Keys
				// are built by suffixing the id: for id "X" the code reads "MIN_ROOM_CHIP_PER_X",
				// "MIN_ROOM_CHIP_X" and "GROUP_THINKING_TIME_X". If the returned list repeats an
				// id, Dictionary.Add throws on the second occurrence.
				if(dataObject.ContainsKey("LIST_GAME_ID")) {
						dictionaryMinChipPer.Clear();
						dictionaryMinChips.Clear();
						dictionaryThinkingTimes.Clear();
						
						LIST_GAMES_ID = GameNames.RemoveUnused(dataObject.GetUtfString("LIST_GAME_ID").Split(','));
						for(int i = 0; i < LIST_GAMES_ID.Count; i++) {
								string key_min_chip_per = "MIN_ROOM_CHIP_PER_" + LIST_GAMES_ID[i];
								if(dataObject.ContainsKey(key_min_chip_per))
										dictionaryMinChipPer.Add(LIST_GAMES_ID[i],int.Parse(dataObject.GetUtfString(key_min_chip_per).Trim()));
								
								string key_min_chip = "MIN_ROOM_CHIP_" + LIST_GAMES_ID[i];
								if(dataObject.ContainsKey(key_min_chip)) {
										string[] chips = dataObject.GetUtfString(key_min_chip).Split(',');	
										int[] chipValues = new int[chips.Length];
										for(int j = 0; j < chips.Length; j++) {
												chipValues[j] = int.Parse(chips[j]);
										}
										dictionaryMinChips.Add(LIST_GAMES_ID[i],chipValues);
								}
								
								string key_thinking_time = "GROUP_THINKING_TIME_" + LIST_GAMES_ID[i];
								if(dataObject.ContainsKey(key_thinking_time)) {
										string[] thinkingTime = dataObject.GetUtfString(key_thinking_time).Split(',');	
										int[] timeValues = new int[thinkingTime.Length];
										for(int j = 0; j < thinkingTime.Length; j++) {
												timeValues[j] = int.Parse(thinkingTime[j]);
										}
										dictionaryThinkingTimes.Add(LIST_GAMES_ID[i],timeValues);
								}
						}

				}
				
				// Values are copied by position into PING_CONSTANT. With "120,180", only the first
				// two entries change.
				if(dataObject.ContainsKey("PING_CONSTANT")) {
						string[] const_str = dataObject.GetUtfString("PING_CONSTANT").Split(',');	
						
						for(int j = 0; j < const_str.Length; j++) {
								PING_CONSTANT[j] = int.Parse(const_str[j]);
						}
				}
		}
		
		/// <summary>
		/// Reports whether SetInfo has been called at least once.
		/// </summary>
		public static bool IsLoaded() {
				return IS_VPCONFIG_LOADED;
		}
}
