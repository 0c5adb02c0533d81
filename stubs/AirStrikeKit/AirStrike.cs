// Part of the air-combat kit, moved here from src/AirStrikeKit/AirStrike.cs so that AIFinderPool
// (in this library, which cannot see the game's scripts) can register itself. Delete the src copy:
// while both exist the game's scripts read their own, which nothing sets.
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
