// Stand-in of the engine's asset types that the scripts only hold and hand on (sprites, fonts,
// materials, sound clips, lens flares): named objects with no content.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Flare : Object
    {
    }
}
