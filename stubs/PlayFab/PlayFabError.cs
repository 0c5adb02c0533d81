// Stand-in of the PlayFab client error: the code and message the in-process server answers with.
namespace PlayFab
{
    // Only the codes the game's code names or the in-process server answers with.
    public enum PlayFabErrorCode
    {
        UnknownError,
        ConnectionError,
        AccountAlreadyLinked,
        AccountNotFound,
        InvalidDeviceID,
        NameNotAvailable,
        UsernameNotAvailable,
        ProfaneDisplayName
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;

        public string GenerateErrorReport()
        {
            return Error + ": " + ErrorMessage;
        }

        // The game logs the error object itself (Debug.LogError(error)), so it prints the report.
        public override string ToString()
        {
            return GenerateErrorReport();
        }
    }
}
