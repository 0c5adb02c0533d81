// The typed commands of the start program: wait, click, slide, drag, type, press, release, axis, key, show.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameStart
{
    public static class Commands
    {
        public static void Run(string line)
        {
            // The split keeps at most three words, so the third word holds the rest of the line
            // with its spaces, as in "type NameField Top Gun", which gives ["type", "NameField",
            // "Top Gun"].
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // The rest of the line after the command word, spaces kept, so "click Start Button"
            // taps the object named "Start Button".
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            switch (words[0])
            {
                case "wait":
                    // Parsing with the invariant culture reads "0.5" as half a second whatever the
                    // machine's culture.
                    EngineLoop.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Tap(rest);
                    EngineLoop.Frame();
                    break;
                case "slide":
                    // Only the slider's value is set, then a frame runs; this text gives no
                    // third-word check, so "slide" with no value fails when it reads words[2].
                    Find<Slider>(words[1]).value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    EngineLoop.Frame();
                    break;
                case "drag":
                    Drag(words[1], words[2]);
                    EngineLoop.Frame();
                    break;
                case "type":
                    // No frame here: Type runs its own after setting the text.
                    Type(words[1], words.Length > 2 ? words[2] : "");
                    break;
                case "press":
                    ControlFreak2.CF2Input.Press(words[1]);
                    EngineLoop.Frame();
                    break;
                case "release":
                    ControlFreak2.CF2Input.Release(words[1]);
                    EngineLoop.Frame();
                    break;
                case "axis":
                    // Unlike press and release, axis runs no frame, so the new value is read on
                    // the next command that advances the loop.
                    ControlFreak2.CF2Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // The key's name is matched to KeyCode with case ignored, so "space" and
                    // "Space" both parse.
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    EngineLoop.Frame();
                    break;
                case "show":
                    Console.Write(Show());
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        /// <summary>
        /// GameObject.Find sees only active objects, so an inactive object and an object missing
        /// the component both end in the same ArgumentException.
        /// </summary>
        private static T Find<T>(string objectName) where T : Component
            => GameObject.Find(objectName)?.GetComponent<T>() ?? throw new ArgumentException("no active " + typeof(T).Name + " named " + objectName);

        /// <summary>A tap on the button with that name: only an active, interactable one answers, and none under a
        /// CanvasGroup that blocks no raycasts (a page fading out). An open native dialog is in front of the game: a
        /// tap on one of its answers answers it.</summary>
        public static void Tap(string objectName)
        {
            // An open native dialog takes the tap first; the scene's buttons are searched only
            // when no dialog answer matched the name.
            if (AndroidNative.Answer(objectName)) return;
            Button button = Find<Button>(objectName);
            if (!button.interactable) throw new InvalidOperationException(objectName + " is not interactable");
            // The walk goes from the button up through every parent to the root, so a CanvasGroup
            // anywhere above it blocks the tap.
            for (Transform t = button.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !group.blocksRaycasts)
                    throw new InvalidOperationException(objectName + " takes no taps: " + t.name + " blocks no raycasts");
            // The listeners are called directly, with no raycast, so a button hidden behind
            // another object still answers.
            button.onClick.Invoke();
        }

        /// <summary>What a finger dragging an object onto another does: the pointer enters it, drops, and leaves.</summary>
        public static void Drag(string itemName, string slotName)
        {
            GameObject item = GameObject.Find(itemName) ?? throw new ArgumentException("no active object named " + itemName);
            GameObject slot = GameObject.Find(slotName) ?? throw new ArgumentException("no active object named " + slotName);
            // No event system is given; handlers that read the dragged object find it in
            // pointerDrag.
            var data = new PointerEventData(null) { pointerDrag = item };
            // Only handlers on the slot object itself are called, in the order enter, drop, exit,
            // as a real drop passes over a slot.
            foreach (var h in slot.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(data);
            foreach (var h in slot.GetComponents<IDropHandler>()) h.OnDrop(data);
            foreach (var h in slot.GetComponents<IPointerExitHandler>()) h.OnPointerExit(data);
        }

        public static void Type(string objectName, string text)
        {
            Find<InputField>(objectName).text = text;
            EngineLoop.Frame();
        }

        /// <summary>The scene's name, the active panels and every active text.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            sb.AppendLine("scene: " + EngineLoop.ActiveScene);
            // Only active objects are found, so a panel counts as open when its object is active;
            // the name test ignores case.
            var active = UnityEngine.Object.FindObjectsOfType<GameObject>();
            sb.AppendLine("panels: " + string.Join(", ", active.Where(g => g.name.ToLowerInvariant().Contains("panel")).Select(g => g.name)));
            // Texts with no words are left out, and line breaks become " / " so each text stays on
            // one line.
            foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
                sb.AppendLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
            return sb.ToString();
        }
    }
}
