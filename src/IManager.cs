/// <summary>
/// Contract for components that expose a read-only ManagerState and start through BootSequence.
/// </summary>
public interface IManager
{
    ManagerState currentState{ get; }

    void BootSequence();
}
