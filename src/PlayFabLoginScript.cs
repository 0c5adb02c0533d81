using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Has no behaviour; both Unity callbacks are empty.
/// </summary>
public class PlayFabLoginScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}




}
