namespace Casino
{
    public static class CasinoConstant
    {
        /// <summary>
        /// DOTween id of the card and item animations.
        /// </summary>
        public const string DOTTWEEN_ANI_CARD_ID = "CasinoCardAnimation";
    }
}
