using UnityEngine;

/// <summary>
/// Has no behaviour of its own beyond an empty Start.
/// </summary>
public class CenterOfBattelArea : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
