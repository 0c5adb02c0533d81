/*
 * Sets an Image's sprite to farsiSprite or englishSprite according to the stored "locale"
 * preference, with no delay. Unlike LocalizeImage, a null sprite is assigned as is and clears the
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

[RequireComponent (typeof(UnityEngine.UI.Image))]
public class LocalizechangeSprit : LocalizeBase {

	private UnityEngine.UI.Image image;
	public Sprite farsiSprite;
	public Sprite englishSprite;

	public override void UpdateLocale(){
		if (ObscuredPrefs.GetString ("locale") == "Farsi")
		{
			image.sprite = farsiSprite;
		}
		else
		{
			image.sprite = englishSprite;
		}

		if (!image) 
		{
			return;
		}
		}

	protected override void Start()
	{
		// Cached before base.Start, because the UpdateLocale call made there reads image.
		this.image = this.GetComponent<UnityEngine.UI.Image>();
		base.Start();
	}


		
}
