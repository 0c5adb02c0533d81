// The game's own in-mission hint panels of the first launch. On the tutorial mission
// (GameController.firstLunchBool) it shows the hint panels one at a time, in order: each stays up for
// hintTime seconds, except the third, which stays until UpdatePanelState3 closes it (TutorialButton
// does, 8 s after the plane has left the runway). tutorial3 is true while the third hint shows. On
// other missions every hint panel is hidden.
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public GameObject[] tutorialPanels;
    public float hintTime = 6f;

    [HideInInspector]
    public bool tutorial3;

    private int current = -1;
    private float shownAt;

    void Start()
    {
        GameController gameController = (GameController)FindObjectOfType(typeof(GameController));
        if (gameController != null && gameController.firstLunchBool)
        {
            Show(0);
        }
        else
        {
            Show(tutorialPanels.Length);
        }
    }

    void Update()
    {
        // The third hint (index 2) waits for UpdatePanelState3; the others time out.
        if (current >= 0 && current < tutorialPanels.Length && current != 2 && Time.time >= shownAt + hintTime)
        {
            Show(current + 1);
        }
    }

    public void UpdatePanelState3()
    {
        if (current == 2)
        {
            Show(3);
        }
    }

    // Shows panel index alone; an index past the last one hides them all and ends the hints.
    private void Show(int index)
    {
        current = index;
        shownAt = Time.time;
        for (int i = 0; i < tutorialPanels.Length; i++)
        {
            if (tutorialPanels[i] != null)
            {
                tutorialPanels[i].SetActive(i == index);
            }
        }
        tutorial3 = index == 2 && index < tutorialPanels.Length;
    }
}
