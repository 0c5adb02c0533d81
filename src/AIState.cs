/// <summary>
/// Four named AI states, Idle first at zero and TurnPosition last at three.
/// </summary>
public enum AIState{
    Idle,
    Patrol,
    Attacking,
    TurnPosition
}
