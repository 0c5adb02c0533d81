// The typed commands of the start program: wait, click, type, press, release, axis, key, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GameStart
{
    public static class Commands
    {
        public static void Run(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            switch (words[0])
            {
                case "wait":
                    EngineLoop.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    if (words[1].Contains('.')) Click(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                    else Tap(words[1]);
                    EngineLoop.Frame();
                    break;
                case "slide":
                    Find<Slider>(words[1]).value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    EngineLoop.Frame();
                    break;
                case "type":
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
                    ControlFreak2.CF2Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "key":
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

        /// <summary>What a wired button, toggle or slider does: calls a public method on the active component of a type.</summary>
        public static object Click(params string[] words)
        {
            string[] parts = words[0].Split('.');
            Type type = FindType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
            var target = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
            string[] args = words.Skip(1).ToArray();
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == args.Length)
                ?? throw new ArgumentException("no method " + words[0] + " with " + args.Length + " arguments");
            // A static method (such as a native dialog's Create) needs no object of the type in the scene.
            if (target == null && !m.IsStatic) throw new ArgumentException("no active " + parts[0]);
            object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            try
            {
                return m.Invoke(m.IsStatic ? null : target, values);
            }
            catch (TargetInvocationException e)
            {
                EngineLoop.Exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                return null;
            }
        }

        private static T Find<T>(string objectName) where T : Component
            => GameObject.Find(objectName)?.GetComponent<T>() ?? throw new ArgumentException("no active " + typeof(T).Name + " named " + objectName);

        /// <summary>A tap on the button with that name: only an active, interactable one answers.</summary>
        public static void Tap(string objectName)
        {
            Button button = Find<Button>(objectName);
            if (!button.interactable) throw new InvalidOperationException(objectName + " is not interactable");
            button.onClick.Invoke();
        }

        private static object Convert(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t.IsEnum) return Enum.Parse(t, s, true);
            // A pointer event (a drop, a pointer entering or leaving): the argument names the object being dragged.
            if (t == typeof(UnityEngine.EventSystems.PointerEventData))
                return new UnityEngine.EventSystems.PointerEventData(null) { pointerDrag = GameObject.Find(s) };
            if (typeof(UnityEngine.Object).IsAssignableFrom(t))
                return t == typeof(GameObject) ? GameObject.Find(s) : GameObject.Find(s)?.GetComponent(t);
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        public static Type FindType(string name)
            => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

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
            var active = UnityEngine.Object.FindObjectsOfType<GameObject>();
            sb.AppendLine("panels: " + string.Join(", ", active.Where(g => g.name.ToLowerInvariant().Contains("panel")).Select(g => g.name)));
            foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
                sb.AppendLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
            return sb.ToString();
        }
    }
}
