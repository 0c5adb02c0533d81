using UnityEngine;

/// <summary>
/// Picks a random integer from the listed state IDs each time the animator enters this state
/// machine, to vary tank animations.
/// </summary>
public class RandomTankAnim : StateMachineBehaviour
{
    public string m_parameterName;
    public int[] m_stateIDArray = new int[4] {0, 1, 2, 3};

    // OnStateMachineEnter is called when entering a state machine via its Entry Node
    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        // An empty list falls back to 0 instead of letting Random.Range return 0 and indexing an
        // empty array.
        if(m_stateIDArray.Length <= 0)
        {
            animator.SetInteger(m_parameterName, 0);
        }
        else
        {
            int index = Random.Range(0, m_stateIDArray.Length);
            animator.SetInteger(m_parameterName, m_stateIDArray[index]);
        }
    }
}
