using UnityEngine;
using UnityEngine.UI;
[RequireComponent( typeof( SpriteRenderer ) )]
public class ClickWeaponOne : MonoBehaviour
{
    public Text m_Text;
    // The clicks counted so far; the text shows the count.
    private int clicks = 0;
    private void OnMouseDown()
    {
        clicks++;
        m_Text.text = clicks.ToString();
        Debug.Log("Dariush joooonaaam");
    }
}
