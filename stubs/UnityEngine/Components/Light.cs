// Stand-in of the engine's Light: keeps its lens flare; nothing is lit.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Flare flare;
    }
}
