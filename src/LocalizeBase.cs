/*
 * Base for components that redraw themselves for the current language. The first one to Start sets
 * the language from Locale.PlayerLanguage, and SetCurrentLanguage then refreshes every active
 * Localize and LocalizechangeSprit. After that, each component refreshes itself in its own Start.
 */
using UnityEngine;
using MarchingBytes;

using CodeStage.AntiCheat.ObscuredTypes;

public abstract class LocalizeBase : MonoBehaviour
{

	public string localizationKey;

	public abstract void UpdateLocale();

	protected virtual void Start()
	{
		if (!Locale.currentLanguageHasBeenSet)
		{
			// Set before the call so that every later Start skips the global refresh.
			Locale.currentLanguageHasBeenSet = true;
			SetCurrentLanguage(Locale.PlayerLanguage);
		}
		UpdateLocale();
	}

	/// <summary>
	/// Returns the raw stored string, without the backslash-n conversion that Localize applies, or
	/// an empty string for a missing key.
	/// </summary>
	public static string GetLocalizedString (string key){
		if (Locale.CurrentLanguageStrings.ContainsKey (key))
			return Locale.CurrentLanguageStrings [key];
		else
			return string.Empty;
	}

	public static void SetCurrentLanguage(string language)
	{
		Locale.CurrentLanguage = language;
		Locale.PlayerLanguage = language;

		// Update all of localized text objects
		Localize [] localizedTexts = GameObject.FindObjectsOfType<Localize> ();
		for (int i = 0; i < localizedTexts.Length; ++i)
			localizedTexts [i].UpdateLocale ();

		LocalizechangeSprit [] localizedsprite = GameObject.FindObjectsOfType<LocalizechangeSprit> ();
		for (int i = 0; i < localizedsprite.Length; ++i)
			localizedsprite [i].UpdateLocale ();
	}
}
