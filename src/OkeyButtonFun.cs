/// <summary>
/// Two values, NoButton at zero and ActiveButton at one; each Dialogue stores one.
/// </summary>
public enum OkeyButtonFun
{
    NoButton,
    ActiveButton
}
