/// <summary>
/// Exposes offline-mode text as static read-only properties, each passing its own name as the key
/// to Localization.Get and returning the result. Nothing is cached, so every read repeats the
/// lookup. Adding a string means a new property whose key matches an entry in the localization
/// data; the class adds only static members to what it inherits from Language.
/// </summary>
public class TLOfflineLanguage : Language
{
	public static string OFFLINE_TITLE
	{
		get
		{
			return Localization.Get("OFFLINE_TITLE");
		}
	}

	public static string OFFLINE_PLAY_NOW
	{
		get
		{
			return Localization.Get("OFFLINE_PLAY_NOW");
		}
	}

	public static string OFFLINE_WELCOME
	{
		get
		{
			return Localization.Get("OFFLINE_WELCOME");
		}
	}

	public static string OFFLINE_RESUME_YES
	{
		get
		{
			return Localization.Get("OFFLINE_RESUME_YES");
		}
	}

	public static string OFFLINE_RESUME_NO
	{
		get
		{
			return Localization.Get("OFFLINE_RESUME_NO");
		}
	}

	public static string OFFLINE_GS_RECONNECT_TIMEOUT
	{
		get
		{
			return Localization.Get("OFFLINE_GS_RECONNECT_TIMEOUT");
		}
	}

	public static string OFFLINE_GS_RECONNECT_TIMEOUT_YES
	{
		get
		{
			return Localization.Get("OFFLINE_GS_RECONNECT_TIMEOUT_YES");
		}
	}

	public static string OFFLINE_GS_RECONNECT_TIMEOUT_NO
	{
		get
		{
			return Localization.Get("OFFLINE_GS_RECONNECT_TIMEOUT_NO");
		}
	}

	public static string OFFLINE_RESUME_QUESTION
	{
		get
		{
			return Localization.Get("OFFLINE_RESUME_QUESTION");
		}
	}
}
