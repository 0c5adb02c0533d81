/// <summary>
/// Two play choices, Linear at zero and Catmull at one.
/// </summary>
public enum PlayMode
{
    Linear,
    Catmull
}
