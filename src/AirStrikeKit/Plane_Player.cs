using UnityEngine;

namespace AirStrikeKit {
	/// <summary>
	/// Requiring PlayerManager also brings in every component PlayerManager itself requires.
	/// </summary>
	[RequireComponent(typeof(PlayerManager))]
	public class Plane_Player : MonoBehaviour {
		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
	
}
