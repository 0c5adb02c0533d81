// Stand-in of the engine's TextAnchor: where a Text sits in its rectangle.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        MiddleLeft,
        MiddleCenter,
        MiddleRight
    }
}
