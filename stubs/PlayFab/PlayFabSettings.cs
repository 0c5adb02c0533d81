// Stand-in of the PlayFab client settings: only the title id, which the login requests carry.
namespace PlayFab
{
    public static class PlayFabSettings
    {
        // The in-process server serves one title and does not check this value.
        public static string TitleId;
    }
}
