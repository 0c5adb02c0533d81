/// <summary>
/// Two HUD directions, Increasing at zero and Decreasing at one.
/// </summary>
public enum TypeHud
{    
    Increasing,
    Decreasing
}
