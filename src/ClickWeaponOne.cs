using UnityEngine;
using UnityEngine.UI;
[RequireComponent( typeof( SpriteRenderer ) )]
public class ClickWeaponOne : MonoBehaviour
{
    public Text m_Text;
    // The clicks counted so far; the text shows the count.
    private int i = 0;
    private void OnMouseDown()
    {
        i++;
        m_Text.text = i.ToString();
        Debug.Log("Dariush joooonaaam");
    }
}
