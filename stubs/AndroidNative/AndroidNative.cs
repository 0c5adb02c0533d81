// Stand-in of the native Android dialog bridge: there is no device, so it prints the dialog it
// would open. The answer comes back through the popup object's own callback method.
using UnityEngine;

public static class AndroidNative
{
    public static void showCrackApp(string title, string message, string yes, string no)
    {
        PrintDialog(title, message, yes, no);
    }

    public static void showExit(string title, string message, string yes, string no)
    {
        PrintDialog(title, message, yes, no);
    }

    public static void showConnectingGoogle(string title, string message, string yes, string no)
    {
        PrintDialog(title, message, yes, no);
    }

    private static void PrintDialog(string title, string message, string yes, string no)
    {
        Debug.Log("[dialog] " + title + ": " + message + " [" + yes + "] [" + no + "]");
    }
}
