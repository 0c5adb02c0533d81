/// <summary>
/// None is 0, so an unset field means no sign-in method.
/// </summary>
public enum Authtypes
{
    None,
    Silent, // this need no parameters, use silent auth
    UsernameAndPassword,
    EmailAndPassword,
    RegisterPlayFabAccount,
    Steam,
    Facebook,
    Google
}
