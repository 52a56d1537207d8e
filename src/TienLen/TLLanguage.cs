using UnityEngine;

namespace TienLen
{
    /// <summary>
    /// Localized strings for this game.
    /// </summary>
    public class TLLanguage : Language
    {
        public static string INSTANT_WIN_TEXT
        {
            get { return Localization.Get("INSTANT_WIN_TEXT"); }
        }
    }
}
