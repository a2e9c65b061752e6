// Stand-in for Unity's Renderer: the draw-order settings every renderer keeps; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [field: SerializeField]
        public int sortingOrder { get; set; }

        [field: SerializeField]
        public int sortingLayerID { get; set; }
    }
}
