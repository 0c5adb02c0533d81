// "Level1" and "Level2": a mission.
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void BuildLevel(int level)
        {
            Obj("Level" + level, null);
        }
    }
}
