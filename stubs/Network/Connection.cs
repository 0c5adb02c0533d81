// Stand-in of the device's network connection, shared by the server stand-ins: while Offline is set (the start
// program's --offline) no server can be reached, and the PlayFab, sign-in and ad stand-ins answer as their services
// do when they cannot be reached.
namespace Network
{
    public static class Connection
    {
        public static bool Offline;
    }
}
