// The game's on/off switch in the settings panels: isOn is the switch's state, and the switch shows
// it by turning its "on" and "off" pictures on and off. Setting isOn shows the new state at once;
// Switching() shows the current state again (the settings menu calls it after setting isOn).
using UnityEngine;

public class ToggleController : MonoBehaviour
{
    public GameObject onGraphic;
    public GameObject offGraphic;

    [SerializeField]
    private bool on;

    public bool isOn
    {
        get { return on; }
        set
        {
            on = value;
            Switching();
        }
    }

    private void Start()
    {
        Switching();
    }

    public void Switching()
    {
        if (onGraphic != null)
        {
            onGraphic.SetActive(on);
        }
        if (offGraphic != null)
        {
            offGraphic.SetActive(!on);
        }
    }
}
