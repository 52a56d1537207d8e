/*
 * Reads the game's UI strings and sprite name from localization by key.
 */
namespace BaCay
{
    public class BCLanguage : Language
    {
        public static string BACAY_CHUONG_SPRITE
        {
            get { return Localization.Get("BACAY_CHUONG_SPRITE"); }
        }

        public static string BC_TIE
        {
            get { return Localization.Get("BACAY_TIE"); }
        }

        public static string BC_ALL_IN
        {
            get { return Localization.Get("BACAY_ALL_IN"); }
        }

        public static string BC_MAX
        {
            get { return Localization.Get("BACAY_MAX"); }
        }
    }
}
