/*
 * Three navigation modes inside AirStrikeKit: Third, Cockpit and None, valued zero to two.
 */
namespace AirStrikeKit
{

	public enum NavMode
	{
		Third,
		Cockpit,
		None
	}
}
