using UnityEngine;
using UnityEngine.UI;
[RequireComponent( typeof( SpriteRenderer ) )]
public class ClickWeaponOne : MonoBehaviour
{
    public Text m_Text;
    private void OnMouseDown()
    {
        // The counter is local, so it restarts at zero on every click and the text always shows 1.
        int i = 0;
        i++;
        m_Text.text = i.ToString();
        Debug.Log("Dariush joooonaaam");
    }
}
