// Stand-in of the Android notification plug-in: there is no notification tray here, so it prints
// the notification it would schedule.
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public static void SendCustom(NotificationParams notification)
        {
            Debug.Log("[notification] #" + notification.Id + " in " + notification.Delay
                + ": \"" + notification.Title + "\" - \"" + notification.Message + "\""
                + " (ticker \"" + notification.Ticker + "\", icon " + notification.SmallIcon
                + ", large icon " + notification.LargeIcon
                + (notification.Sound ? ", sound" : "") + (notification.Vibrate ? ", vibrate" : "")
                + (notification.Light ? ", light" : "") + ")");
        }
    }
}
