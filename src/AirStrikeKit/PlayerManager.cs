/*
 * Caches the player's Indicator and PlayerController in Awake, then in Start hands each cockpit
 * camera listed on the Indicator to the scene's FlightView so the view can switch to it.
 */
using UnityEngine;

namespace AirStrikeKit {
	[RequireComponent(typeof(PlayerController))]
	[RequireComponent(typeof(Indicator))]
	[RequireComponent(typeof(HWRcomponent.RadarSystem))]
	[RequireComponent(typeof(PlayerDead))]
	public class PlayerManager : MonoBehaviour {

		[HideInInspector]
		public PlayerController PlayerControl;
		[HideInInspector]
		public Indicator Indicate;

		void Awake() {
			Indicate = GetComponent<Indicator>();
			PlayerControl = GetComponent<PlayerController>();
		}

		// Use this for initialization
		void Start () {
			// Uses the first FlightView found in the scene; null entries in CockpitCamera are
			// skipped.
			FlightView flyView = (FlightView)FindObjectOfType(typeof(FlightView));

			if(Indicate.CockpitCamera.Length > 0) {
				for(int i = 0; i < Indicate.CockpitCamera.Length; i++) {
					if(Indicate.CockpitCamera[i] != null) 
						flyView.AddCamera(Indicate.CockpitCamera[i].gameObject);
				}				
			}
		}
	}

}
