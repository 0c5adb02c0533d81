namespace AirStrikeKit
{

    /// <summary>
    /// AIPool starts null until some code assigns it.
    /// </summary>
    public static class AirStrike
    {
        /// <summary>
        /// Current AIPool instance
        /// </summary>
        public static AIFinderPool AIPool;
    }
}
