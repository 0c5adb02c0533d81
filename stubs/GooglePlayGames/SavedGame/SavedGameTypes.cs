// Stand-in of the Play Games saved-games API: the status, source and conflict-strategy values the
// game passes and checks.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError,
        BadInputError
    }

    // Where an open may read from; the in-memory store has one place only.
    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    // How conflicting versions are merged; the in-memory store never has two versions.
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }
}
