using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameDataManagment;

public class DropMetwo : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    // -----------------------------------------------------------------
    public GameDataManager gameData;
    // -----------------------------------------------------------------


    #region InspectorFields

    // Fields in this region will show up in the inspector

    // Image displaying the color of the UI element containing this script
    public Image containerImage;

    public Image receivingImage;

    // Color of the above image when highlighted
    public Color highlightColor = Color.yellow;

    // Color of the above image when normal
    private Color normalColor;

    public Text feature2Text;

    int x;

    public Sprite[] onLoadSprit;

    #endregion

    // ----------------------------------------------------------

    private void Awake()
    {
        // Looks the manager up by object name, so the scene must contain an object named exactly
        // "GameDataManager" with that component, or GetComponent runs on null and throws.
        gameData = GameObject.Find("GameDataManager").GetComponent<GameDataManager>();
    }


    private void Start()
    {
        OnLoadp2();

    }

    // Just after being enabled, get the color of this UI element from its Image component
    public void OnEnable()
    {
        if (containerImage != null)
        {
            // The resting color is captured on every enable, so a color changed in the inspector
            // or by code before enabling becomes the one restored on pointer exit.
            normalColor = containerImage.color;
        }
    }
    public void OnLoadp2()
    {

    }
    // Called when a draggable UI element is dropped on this UI element
    public void OnDrop(PointerEventData data)
    {
       
    }

    // Called when a draggable UI element enters the bounds of this UI element
    public void OnPointerEnter(PointerEventData data)
    {
        // Ignore this event if this UI element has no Image component to change color
        if (containerImage == null)
        {
            return; 
        }

        // Ignore this event if the Image component of the object being dragged is not of a Sprite
        //   (that is, don't change color if the object being dragged is not a Sprite)
        Sprite sprite = GetDropSprite(data);
        // Only a dragged object whose Image has a sprite triggers the highlight; plain pointer
        // hovers, where pointerDrag is null, leave the color unchanged.
        if (sprite != null)
        {
            containerImage.color = highlightColor;
        }
    }

    // Called when a draggable UI element exits the bounds of this UI element
    public void OnPointerExit(PointerEventData data)
    {
        // Ignore this event if this UI element has no Image component to change color
        if (containerImage == null)
        {
            return;
        }

        // Exit restores the color whether or not enter highlighted it, which is harmless because
        // normalColor is what the image already shows.
        containerImage.color = normalColor;
    }

    // Returns the sprite of the Image component of the draggable UI element
    private Sprite GetDropSprite(PointerEventData data)
    {
        // pointerDrag is null when the pointer enters without dragging anything.
        GameObject originalObj = data.pointerDrag;
        if (originalObj == null)
        {
            return null;
        }

        Image srcImage = originalObj.GetComponent<Image>();
        if (srcImage == null)
        {
            return null;
        }

        return srcImage.sprite;
    }

}
