/// <summary>
/// Two pilot modes, AutoPilot at zero and ManualPilot at one.
/// </summary>
public enum PilotMode
{
    AutoPilot,
    ManualPilot
}
