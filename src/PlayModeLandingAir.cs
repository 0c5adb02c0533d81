/// <summary>
/// Same Linear and Catmull pair as PlayMode, but a separate type that needs a cast to convert.
/// </summary>
public enum PlayModeLandingAir
{
    Linear,
    Catmull
}
