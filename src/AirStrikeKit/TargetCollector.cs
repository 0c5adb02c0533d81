// Replacement of the air-combat kit's TargetCollector: the objects in the scene that carry one tag,
// as AIFinderPool hands them to the AI (TankAI reads Targets).
using UnityEngine;

namespace AirStrikeKit
{
    public class TargetCollector
    {
        public GameObject[] Targets = new GameObject[0];

        internal readonly string Tag;
        private int collectedFrame = -1;

        internal TargetCollector(string tag)
        {
            Tag = tag;
        }

        // Collects the tagged objects again, at most once a frame.
        internal void Collect()
        {
            if (collectedFrame == Time.frameCount)
            {
                return;
            }
            collectedFrame = Time.frameCount;
            Targets = GameObject.FindGameObjectsWithTag(Tag);
        }
    }
}
