// Stand-in for Unity's Sprite: an image asset; art is not shipped, so a sprite is a named placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
