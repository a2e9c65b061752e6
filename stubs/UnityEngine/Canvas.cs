// Stand-in for Unity's Canvas and CanvasGroup (uGUI roots): the canvas keeps its sort order.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        [field: SerializeField]
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
    }
}
