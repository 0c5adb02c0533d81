// The hangar's mode selection, energy, settings, camera views and photo mode, tutorial and language.
using System.Collections.Generic;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarModes(Transform canvas, Dictionary<string, int> sizes)
        {
            Add<ModeSelection>("ModeSelection", canvas);
            Add<EnergyManager>("EnergyManager", canvas);
            Add<SettingMenu>("SettingMenu", canvas);
            Add<CameraMenuFunction>("CameraMenuFunction", canvas);
            Add<ScreenShot>("ScreenShot", canvas);
            Add<TutorialMNG>("TutorialMNG", canvas);
        }
    }
}
