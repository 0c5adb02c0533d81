// "MainMenu 1": the hangar. Its parts are built in the Hangar*.cs files; the editor's wiring runs last.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void BuildHangar()
        {
            Transform canvas = Obj("Canvas", null).transform;
            Add<Text>("GoldTextMain", canvas);
            Add<Text>("CoinTextMain", canvas);
            var sizes = new Dictionary<string, int>();
            HangarShop(canvas, sizes);
            HangarModes(canvas, sizes);
            HangarRewards(canvas, sizes);
            HangarOnline(canvas, sizes);
            WireAll(sizes);
        }
    }
}
