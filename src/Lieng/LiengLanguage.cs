/*
 * Localized Lieng button and label texts, each looked up by key on every access; GetSuitCard
 * passes any key straight to the localization lookup.
 */
using UnityEngine;

namespace Lieng {
	public class LiengLanguage : Language {
		public static string CHECK {
			get {
				return Localization.Get ("POKER_CHECK");
			}
		}

		public static string FOLD {
			get {
				return Localization.Get ("POKER_FOLD");
			}
		}

		public static string CALL {
			get {
				return Localization.Get ("POKER_CALL");
			}
		}

		public static string RAISE {
			get {
				return Localization.Get ("BUTTON_RAISE");
			}
		}

		public static string POINT {
			get {
				return Localization.Get ("POINT");
			}
		}

		public static string GetSuitCard(string _key)
		{
			return Localization.Get (_key);
		}
	}
}
