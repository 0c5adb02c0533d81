// Stand-in of the Play Games saved-games API: an opened saved game as the client hands it out; the
// game only passes it back to the client.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
    }
}
