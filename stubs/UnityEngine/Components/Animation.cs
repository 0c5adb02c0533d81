// Stand-in of the engine's legacy Animation component: Play is remembered (isPlaying); no clip
// runs, so it does not end by itself.
using System;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [field: NonSerialized]
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }
    }
}
