// Stand-in of the engine's Animator: no state machine runs; it remembers the triggers, bools and
// ints the scripts set, and answers them back (IsTriggerSet, GetBool, GetInteger) for checks.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly HashSet<string> triggers = new HashSet<string>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        // A set trigger stays set: there is no state machine here to consume it.
        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public bool IsTriggerSet(string name)
        {
            return triggers.Contains(name);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public int GetInteger(string name)
        {
            return ints.TryGetValue(name, out int value) ? value : 0;
        }
    }

    // Script attached to an animator state machine; nothing calls it here, as no state machine runs.
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }
    }
}
