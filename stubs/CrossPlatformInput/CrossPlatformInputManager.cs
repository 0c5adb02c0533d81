// Replacement of the standard assets' cross-platform input: axes are read from the touch controls.
public static class CrossPlatformInputManager
{
    public static float GetAxis(string name)
    {
        return ControlFreak2.CF2Input.GetAxis(name);
    }
}
