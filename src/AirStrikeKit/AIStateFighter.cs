/*
 * Same four AI state names as the global AIState, but a distinct type inside AirStrikeKit.
 */
namespace AirStrikeKit
{
	public enum AIStateFighter
	{
		Idle,
		Patrol,
		Attacking,
		TurnPosition
	}
	
}
