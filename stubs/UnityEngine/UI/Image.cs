// Stand-in for uGUI's Image: keeps the sprite set on it.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [field: SerializeField]
        public Sprite sprite { get; set; }
    }
}
