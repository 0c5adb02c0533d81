/*
 * Switches a UI Text between two fonts, an alignment and a line-spacing sign according to the
 * stored "locale" preference, then fills it with the string for its localizationKey. Start caches
 * the Text and hands over to the base class, whose Start and SetCurrentLanguage call UpdateLocale.
 * Until the Text is cached, UpdateLocale does nothing.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[RequireComponent(typeof(UnityEngine.UI.Text))]

public class Localize : LocalizeBase
{

	private UnityEngine.UI.Text text;
	public Font farsi;
	public Font englisi;

	/// <summary>
	/// Cases 0, 1 and -1 give the same anchor in both languages. Case 3 and every other value,
	/// including the default 2, mirror between languages: with 2, Farsi anchors MiddleRight and
	/// English MiddleLeft, and with 3 it is the reverse.
	/// </summary>
	[Header ("MiddleAlignment = 0 // MiddleRight = 1  // MiddleLeft = -1  // default = 2 // neg = 3")]
	public int alignment  = 2;

	public override void UpdateLocale()
	{
		if (!text) return;

		if (ObscuredPrefs.GetString ("locale") == "Farsi")
		{
			
			switch (alignment)
			{
				case 0:
					text.font = farsi;
					text.alignment = TextAnchor.MiddleCenter;
					// Farsi lines are spaced negatively, however often the text is refreshed.
					text.lineSpacing = -Mathf.Abs(text.lineSpacing);
					break;
				case 1:
					text.font = farsi;
					text.alignment = TextAnchor.MiddleRight;
					text.lineSpacing = -Mathf.Abs(text.lineSpacing);
					break;
				case -1 :
					text.font = farsi;
					text.alignment = TextAnchor.MiddleLeft;
					text.lineSpacing = -Mathf.Abs(text.lineSpacing);
					break;
				case 3 :
					text.font = farsi;
					text.alignment = TextAnchor.MiddleLeft;
					text.lineSpacing = -Mathf.Abs(text.lineSpacing);
					break;
				default:
					text.font = farsi;
					text.alignment = TextAnchor.MiddleRight;
					text.lineSpacing = -Mathf.Abs(text.lineSpacing);
					break;
			}
		} 
		else
		{
			switch (alignment)
			{
				case 0:
					text.font = englisi;
					text.alignment = TextAnchor.MiddleCenter;
					// English lines are spaced positively, undoing an earlier Farsi refresh.
					text.lineSpacing = Mathf.Abs(text.lineSpacing);
					break;
				case 1:
					text.font = englisi;
					text.alignment = TextAnchor.MiddleRight;
					text.lineSpacing = Mathf.Abs(text.lineSpacing);
					break;
				case -1:
					text.font = englisi;
					text.alignment = TextAnchor.MiddleLeft;
					text.lineSpacing = Mathf.Abs(text.lineSpacing);
					break;
				case 3:
					text.font = englisi;
					text.alignment = TextAnchor.MiddleRight;
					text.lineSpacing = Mathf.Abs(text.lineSpacing);
					break;
				default:
					text.font = englisi;
					text.alignment = TextAnchor.MiddleLeft;
					text.lineSpacing = Mathf.Abs(text.lineSpacing);
					break;
			}
		}

		if (!text)
		{
			return;
		}

		// Font and alignment follow the "locale" preference, but the text comes from
		// Locale.CurrentLanguageStrings. The text is left unchanged when the key is empty or
		// missing; otherwise each two-character backslash-n in the stored string becomes a real
		// line break.
		if (!String.IsNullOrEmpty(localizationKey) && Locale.CurrentLanguageStrings.ContainsKey(localizationKey))
		{
			text.text = Locale.CurrentLanguageStrings[localizationKey].Replace("\\n", "" + '\n');
		}
	}

	protected override void Start()
	{
		// Cached before base.Start, since base.Start calls UpdateLocale, which returns at once
		// while text is null.
		this.text = this.GetComponent<UnityEngine.UI.Text>();

		base.Start();
	}
}
