// The game's language setting. Setting CurrentLanguage ("Farsi" or "English") loads that
// language's strings from the strings file shipped beside the game (Resources/strings.json: one
// object per language, key -> text in reading order; Farsi texts are put in display form when
// loaded) and saves the choice as ObscuredPrefs "locale", which the game's screens read.
// PlayerLanguage is the saved choice (English when none is saved).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public static class Locale
{
    private const string StringsFile = "Resources/strings.json";
    private const string PrefsKey = "locale";
    private const string DefaultLanguage = "English";

    public static bool currentLanguageHasBeenSet;

    public static Dictionary<string, string> CurrentLanguageStrings = new Dictionary<string, string>();

    private static string currentLanguage;

    public static string CurrentLanguage
    {
        get { return currentLanguage; }
        set
        {
            currentLanguage = value;
            CurrentLanguageStrings = LoadStrings(value);
            ObscuredPrefs.SetString(PrefsKey, value);
        }
    }

    public static string PlayerLanguage
    {
        get
        {
            string saved = ObscuredPrefs.GetString(PrefsKey);
            return string.IsNullOrEmpty(saved) ? DefaultLanguage : saved;
        }
        set
        {
            ObscuredPrefs.SetString(PrefsKey, value);
        }
    }

    private static Dictionary<string, string> LoadStrings(string language)
    {
        Dictionary<string, string> strings = new Dictionary<string, string>();
        string path = Path.Combine(AppContext.BaseDirectory, StringsFile);
        if (!File.Exists(path))
        {
            Debug.Log("Locale: no strings file at " + path);
            return strings;
        }

        Dictionary<string, Dictionary<string, string>> languages =
            JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path));
        Dictionary<string, string> table;
        if (language == null || languages == null || !languages.TryGetValue(language, out table))
        {
            Debug.Log("Locale: no strings for language " + language);
            return strings;
        }

        foreach (KeyValuePair<string, string> entry in table)
        {
            strings[entry.Key] = language == "Farsi" ? ToDisplayForm(entry.Value) : entry.Value;
        }
        return strings;
    }

    /// <summary>
    /// Line breaks are written as a backslash and n (Localize turns them into real breaks), so each
    /// line is put in display form on its own.
    /// </summary>
    private static string ToDisplayForm(string text)
    {
        string[] lines = text.Split(new[] { "\\n" }, StringSplitOptions.None);
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = Fa.faConvert(lines[i]);
        }
        return string.Join("\\n", lines);
    }
}
