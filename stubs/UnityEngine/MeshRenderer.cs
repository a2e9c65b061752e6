// Stand-in for Unity's MeshRenderer (Spine skeletons and particles draw through one): keeps its
// Renderer settings.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
