/*
 * Adds one localized string, which is looked up in Localization by its key on every read.
 */
using UnityEngine;

public class SAMLanguage : Language
{
    public static string INSTANT_WIN_TEXT
    {
        get
        {
            return Localization.Get("INSTANT_WIN_TEXT");
        }
    }
}
