/*
 * Makes a UI slot a drop target that chooses the first active feature. On load, it shows the
 * sprite matching GameDataManager's featureActive1. On a drop, it shows the dragged Image's sprite
 * and name and activates the feature that name matches. A sprite already chosen as featureActive2
 * is rejected. While a dragged sprite hovers, the container takes highlightColor, then returns to
 * the color captured in OnEnable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropMe : MonoBehaviour, IDropHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
	public Image containerImage;

	public Image receivingImage;

	public Text feature1Text;

	public Sprite[] onLoadSprit;

	public Color highlightColor = Color.yellow;

	private Color normalColor;

	private int spriteIndex;

	private void Start()
	{
		OnLoadp();
	}

	public void OnEnable()
	{
		if (containerImage != null)
		{
			// OnEnable runs before Start, so OnLoadp restores the color that was set on the
			// container.
			normalColor = containerImage.color;
		}
	}

	public void OnLoadp()
	{
		containerImage.color = normalColor;
		if (!(receivingImage == null))
		{
			// Maps the stored feature to a sprite index. An unmatched value keeps the previous spriteIndex,
			// which starts at 0.
			switch (GameDataManagment.GameDataManager.Instance.featureActive1)
			{
			case "ANTIMISSILE":
				spriteIndex = 0;
				break;
			case "SUPORTEDTEAM":
				spriteIndex = 1;
				break;
			case "AC-13":
				spriteIndex = 2;
				break;
			case " ":
				spriteIndex = 3;
				break;
			}
			// onLoadSprit needs at least as many entries as spriteIndex + 1, which means four to
			// cover every case above.
			Sprite sprite = onLoadSprit[spriteIndex];
			if (sprite != null)
			{
				receivingImage.overrideSprite = sprite;
				// The sprite's name decides which feature gets activated below, rather than the
				// stored string.
				feature1Text.text = sprite.name.ToString();
				string text = feature1Text.text;
				if (text != null)
				{
					if (text == "ANTIMISSILE")
					{
						GameDataManagment.GameDataManager.Instance.ActiveFeature1("ANTIMISSILE");
						UnityEngine.Debug.Log("ANTIMISSILE");
					}
					else if (text == "SUPORTED TEAM")
					{
						GameDataManagment.GameDataManager.Instance.ActiveFeature1("SUPORTEDTEAM");
						UnityEngine.Debug.Log("SUPORTEDTEAM");
					}
					else if (text == "AC-13")
					{
						GameDataManagment.GameDataManager.Instance.ActiveFeature1("AC-13");
						UnityEngine.Debug.Log("AC-13");
					}
				}
			}
		}
	}

	public void OnDrop(PointerEventData data)
	{
		containerImage.color = normalColor;
		if (receivingImage == null)
		{
			return;
		}
		Sprite dropSprite = GetDropSprite(data);
		// A drop whose sprite is already the second feature leaves this slot and featureActive1
		// unchanged.
		if (dropSprite != null && GameDataManagment.GameDataManager.Instance.featureActive2 == dropSprite.name.ToString())
		{
			UnityEngine.Debug.Log("OnActive Feature2");
			return;
		}
		if (dropSprite != null)
		{
			receivingImage.overrideSprite = dropSprite;
			feature1Text.text = dropSprite.name.ToString();
			string text = feature1Text.text;
			if (text != null)
			{
				if (text == "ANTIMISSILE")
				{
					GameDataManagment.GameDataManager.Instance.ActiveFeature1("ANTIMISSILE");
					UnityEngine.Debug.Log("ANTIMISSILE");
				}
				else if (text == "SUPORTED TEAM")
				{
					GameDataManagment.GameDataManager.Instance.ActiveFeature1("SUPORTEDTEAM");
					UnityEngine.Debug.Log("SUPORTED TEAM");
				}
				else if (text == "AC-13")
				{
					GameDataManagment.GameDataManager.Instance.ActiveFeature1("AC-13");
					UnityEngine.Debug.Log("AC-13");
				}
			}
		}
	}

	public void OnPointerEnter(PointerEventData data)
	{
		if (!(containerImage == null))
		{
			// The highlight is applied only when the drag carries an Image with a sprite.
			Sprite dropSprite = GetDropSprite(data);
			if (dropSprite != null)
			{
				containerImage.color = highlightColor;
			}
		}
	}

	public void OnPointerExit(PointerEventData data)
	{
		if (!(containerImage == null))
		{
			containerImage.color = normalColor;
		}
	}

	private Sprite GetDropSprite(PointerEventData data)
	{
		// Returns null when nothing is being dragged or the dragged object has no Image, and
		// callers then ignore the drop.
		GameObject pointerDrag = data.pointerDrag;
		if (pointerDrag == null)
		{
			return null;
		}
		Image srcImage = pointerDrag.GetComponent<Image>();
		if (srcImage == null)
		{
			return null;
		}
		return srcImage.sprite;
	}
}
