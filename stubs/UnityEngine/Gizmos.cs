// Stand-in for Unity's Gizmos: editor scene-view drawing. The player never draws gizmos, so only the
// colour is kept.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            // Gizmos exist only in the editor's scene view; the player shows none.
        }
    }
}
