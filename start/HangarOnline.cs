// The hangar's online part: the leaderboards and the display-name registration.
using System.Collections.Generic;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarOnline(Transform canvas, Dictionary<string, int> sizes)
        {
            Add<LeaderBoardManager>("LeaderBoardManager", canvas);
        }
    }
}
