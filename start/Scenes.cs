// The scenes, registered by the names the game loads them by. Each builder creates the scene's objects with the
// game's components and sets the fields that matter; Editor.WireAll fills the rest as the editor would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameStart.Editor;

namespace GameStart
{
    public static partial class Scenes
    {
        /// <summary>Address of the time server that TimeManager asks; null when started offline.</summary>
        public static string TimeUrl;

        /// <summary>The build's language: the Farsi build or the English one (LoadFirstLevel's farsi setting).</summary>
        public static bool Farsi;

        public static void Register(string timeUrl)
        {
            TimeUrl = timeUrl;
            // One physics step a frame, so that the physics advances with each frame the commands run.
            Time.fixedDeltaTime = EngineLoop.FrameTime;
            EngineLoop.RegisterScene("LoadingFirst", BuildBoot);
            EngineLoop.RegisterScene("MainMenu 1", BuildHangar);
            EngineLoop.RegisterScene("Level1", () => BuildLevel(1));
            EngineLoop.RegisterScene("Level2", () => BuildLevel(2));
            EngineLoop.FrameEnded -= EndFrame;
            EngineLoop.FrameEnded += EndFrame;
        }

        private static void EndFrame()
        {
            ControlFreak2.CF2Input.EndFrame();
            PlayFab.PlayFabServer.AnswerPendingCalls();
            Billing.BillingStandIn.AnswerPendingCalls();
        }

        /// <summary>A button that calls a method of a component when clicked, as a wired button does.</summary>
        public static Button ButtonTo(string name, Transform parent, Action onClick)
        {
            var b = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
            b.onClick.AddListener(() => onClick());
            return b;
        }

        public static GameObject Panel(string name, Transform parent, bool active = false)
        {
            GameObject go = Obj(name, parent, typeof(Image));
            go.SetActive(active);
            return go;
        }
    }
}
