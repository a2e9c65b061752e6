// Stand-in for uGUI's Graphic (UnityEngine.UI): the base of Image and Text, keeping the tint.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [field: SerializeField]
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }
}
