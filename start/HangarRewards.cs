// The hangar's rewards: mission summary, level-up, spin wheel, video gifts, subscriptions, medals.
using System.Collections.Generic;
using UnityEngine;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        private static void HangarRewards(Transform canvas, Dictionary<string, int> sizes)
        {
            Add<CameraMenuRotation>("CameraMenuRotation", canvas);
            Add<LevelUpManager>("LevelUpManager", canvas);
            Add<SpinWheel>("SpinWheel", canvas);
            Add<TaplighFunction>("TaplighFunction", canvas);
            Add<SubscripeManager>("SubscripeManager", canvas);
            Add<ButtonsCallBacks>("ButtonsCallBacks", canvas);
            Add<AchivimentController>("AchivimentController", canvas);
            Add<AchivimentWeapon>("AchivimentWeapon", canvas);
        }
    }
}
