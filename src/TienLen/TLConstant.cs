namespace TienLen
{
    public class TLConstant
    {
        /// <summary>
        /// Keys into the scene's AnimationDictionary; each key holds one running animation.
        /// </summary>
        public static class AnimationType
        {
            public const int SITDOW = 0;
            public const int DEALCARD = 1;
            public const int ENDGAME = 2;
            public const int USER_ACTION = 3;
            public const int PUNISH = 4;
        }
    }
}
