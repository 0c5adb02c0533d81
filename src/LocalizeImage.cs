/*
 * Swaps an Image's sprite between a Farsi and an English sprite according to the stored "locale"
 * preference. The swap runs through Invoke, so it takes effect 0.1 seconds after UpdateLocale is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

[RequireComponent (typeof(Image))]
public class LocalizeImage : MonoBehaviour 
{
	public string localizationKey;
	public Sprite farsi;
	public Sprite english;

	private const string STR_LOCALIZATION_PREFIX = "localization/UI/";

	private Image image;

	public static void SetCurrentLanguage()
	{
		LocalizeImage [] localizedImages = MonoBehaviour.FindObjectsOfType<LocalizeImage> ();
		for (int i = 0; i < localizedImages.Length; i++)
		{
			localizedImages [i].UpdateLocale ();
		}
	}

	public void UpdateLocale()
	{
		if (!image)
			return;
			
		// Invoke finds the method by its name, so renaming _updateLocale stops the swap without an
		// error. A sprite read right after this call is still the old one.
		Invoke ("_updateLocale", 0.1f);
	}

	private void _updateLocale ()
	{
		if (ObscuredPrefs.GetString ("locale") == "Farsi")
		{
			// A null sprite for the chosen language leaves the current sprite in place.
			Sprite target = farsi;
			if (target != null)
				image.sprite = target;
		} else
		{
			Sprite target = english;
			if (target != null)
				image.sprite = target;
		}

	}

	void Start ()
	{
		image = GetComponent<Image> ();
		UpdateLocale ();
	}
}
