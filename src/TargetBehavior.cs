/// <summary>
/// Three target movement kinds, Static, Moving and Flying, valued zero to two.
/// </summary>
public enum TargetBehavior{
    Static,
    Moving,
    Flying
}
