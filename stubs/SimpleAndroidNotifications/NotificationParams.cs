// Stand-in of the Android notification plug-in's notification settings, as the game fills them.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        // Holds a NotificationIcon: that enum is declared in the game's own code, which this
        // library cannot name.
        public Enum SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }
}
