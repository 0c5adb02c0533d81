/// <summary>
/// Three manager states, Offline, Intializing and Completed, valued zero to two.
/// </summary>
public enum ManagerState
{
    Offline,
    Intializing,
    Completed
}
