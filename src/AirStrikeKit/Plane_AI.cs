using UnityEngine;

namespace AirStrikeKit {
	/// <summary>
	/// Adding this component also adds AIController through RequireComponent.
	/// </summary>
	[RequireComponent(typeof(AIController))]
	public class Plane_AI : MonoBehaviour {
		// Use this for initialization
		void Start () {
		
		}
	}
}
