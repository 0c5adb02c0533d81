// Replacement of the air-combat kit's AIFinderPool: the scene object the AI asks for its targets.
// On Awake it becomes AirStrike.AIPool; FindTargetTag answers the tagged objects of this frame.
using System.Collections.Generic;
using UnityEngine;

namespace AirStrikeKit
{
    public class AIFinderPool : MonoBehaviour
    {
        private readonly Dictionary<string, TargetCollector> collectors = new Dictionary<string, TargetCollector>();

        void Awake()
        {
            AirStrike.AIPool = this;
        }

        void OnDestroy()
        {
            if (AirStrike.AIPool == this)
            {
                AirStrike.AIPool = null;
            }
        }

        /// <summary>The objects tagged <paramref name="tag"/> in the scene now (an empty list when there are none).</summary>
        public TargetCollector FindTargetTag(string tag)
        {
            TargetCollector collector;
            if (!collectors.TryGetValue(tag, out collector))
            {
                collector = new TargetCollector(tag);
                collectors[tag] = collector;
            }
            collector.Collect();
            return collector;
        }
    }
}
