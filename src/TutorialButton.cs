/*
 * Once the panel's tutorial3 flag is set and the player motor's firstLunchF4Air is false, waits 8
 * seconds and then calls the panel's UpdatePanelState3.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour {

	public PanelManager tutorialPanel;
	public PlayerMotor PlayerMotorFun;
	bool tutorial1, tutorial2, tutorial3, tutorial4, tutorial5, tutorial6, tutorial7, tutorial8;

	// Use this for initialization
	void Start () {
		tutorialPanel = (PanelManager)FindObjectOfType (typeof(PanelManager));
	}
	
	// Update is called once per frame
	void Update () {
		if (tutorialPanel.tutorial3 && !PlayerMotorFun.firstLunchF4Air && !tutorial1) {
			// This flag stops the delayed call from being scheduled again on later frames.
			tutorial1 =true;
			Invoke("DeactiveTuto",8f);
		}
	}
	void DeactiveTuto(){
		tutorialPanel.UpdatePanelState3();
	}
}
