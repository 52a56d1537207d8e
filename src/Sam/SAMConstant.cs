namespace Sam {
    public class SAMConstant {
        /// <summary>
        /// Keys into the scene's AnimationDictionary; each key holds one running animation.
        /// </summary>
        public static class AnimationType {
            public static int SITDOW = 0;
            public static int DEALCARD = 1;
            public static int ENDGAME = 2;
            public static int USER_ACTION = 3;
            public static int PUNISH = 4;
        }
    }

    /// <summary>
    /// "task" values of the room command. The server's number for the declare is not in the
    /// code; 3 follows the 0..2 that Lieng's tasks use on the same command.
    /// </summary>
    public class SAMTask {
        public const int CALL_SAM = 3;
    }
}
