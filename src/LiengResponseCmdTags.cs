/*
 * Server response command names for the Lieng check, raise time, raise, fold and call messages.
 */
using UnityEngine;

public class LiengResponseCmdTags : ResponseCmdTags {
	public const string CHECK = "s-check";
	public const string RAISE_TIME = "s-raise-time";
	public const string RAISE = "s-raise";
	public const string FOLD = "s-fold";
	public const string CALL = "s-isCall";
}
