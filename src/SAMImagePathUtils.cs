/*
 * Groups four numbered relative folder paths under "endgame" as public static strings shared by
 * other code.
 */
using UnityEngine;

public class SAMImagePathUtils  {


    /// <summary>
    /// Folder in ImagePath endgame
    /// </summary>
    public static class FolderEndGame {
        public static string FIRST = "endgame/1";
        public static string SECOND = "endgame/2";
        public static string THIRD = "endgame/3";
        public static string FOURTH = "endgame/4";
    }

}
