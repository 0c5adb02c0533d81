/*
 * Three target movement kinds inside AirStrikeKit, with the same names as the global
 * TargetBehavior.
 */
namespace AirStrikeKit
{

	public enum TargetBehaviorFighter
	{
		Static,
		Moving,
		Flying
	}
}
