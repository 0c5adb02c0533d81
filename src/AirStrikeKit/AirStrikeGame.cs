namespace AirStrikeKit
{

    /// <summary>
    /// These fields start null. Nothing here clears them when the objects they point to are
    /// destroyed.
    /// </summary>
    public static class AirStrikeGame
    {
		/// <summary>
		/// Current game manager instance
		/// </summary>		
		public static GameManager gameManager;
		
        /// <summary>
        /// Current UI instance
        /// </summary>
        public static GameUI gameUI;

        /// <summary>
        /// Current player instance
        /// </summary>
        public static PlayerController playerController;
    }
}
