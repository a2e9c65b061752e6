// Stand-in for Unity's SpriteRenderer: keeps the sprite and tint set on it.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        [field: SerializeField]
        public Sprite sprite { get; set; }

        [field: SerializeField]
        public bool flipX { get; set; }

        [field: SerializeField]
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }
}
