// Stand-in of the native Android dialog bridge: there is no device, so it prints the dialog it
// would open and keeps it open until one of its answers is tapped (the start program's `click`).
// The answer comes back as the device sends it: to the popup object's own callback, with the
// index of the button (0 the first answer, 1 the second).
using UnityEngine;

public static class AndroidNative
{
    private static string popupObject;
    private static string callback;
    private static string[] answers;

    public static void showCrackApp(string title, string message, string yes, string no)
    {
        Open("AndroidCrackAppPopup", "OnCrackAppPopUpCallBack", title, message, yes, no);
    }

    public static void showExit(string title, string message, string yes, string no)
    {
        Open("AndroidExitPopup", "OnExitPopUpCallBack", title, message, yes, no);
    }

    public static void showConnectingGoogle(string title, string message, string yes, string no)
    {
        Open("AndroidConnectingGooglePopup", "OnConnectingGoogleCallBack", title, message, yes, no);
    }

    /// <summary>A tap on the open dialog's answer with that label; false when no open dialog has it.</summary>
    public static bool Answer(string label)
    {
        int index = answers == null ? -1 : System.Array.IndexOf(answers, label);
        if (index < 0)
        {
            return false;
        }
        answers = null;
        GameObject.Find(popupObject)?.SendMessage(callback, index.ToString());
        return true;
    }

    /// <summary>No dialog open (a new process).</summary>
    public static void Reset()
    {
        answers = null;
    }

    private static void Open(string popup, string method, string title, string message, string yes, string no)
    {
        popupObject = popup;
        callback = method;
        answers = new[] { yes, no };
        Debug.Log("[dialog] " + title + ": " + message + " [" + yes + "] [" + no + "]");
    }
}
