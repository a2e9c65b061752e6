// Stand-in for uGUI's Text: keeps its text and font settings.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [field: SerializeField]
        public string text { get; set; } = string.Empty;

        [field: SerializeField]
        public Font font { get; set; } = new Font();

        [field: SerializeField]
        public int fontSize { get; set; } = 14;

        [field: SerializeField]
        public FontStyle fontStyle { get; set; }
    }
}
