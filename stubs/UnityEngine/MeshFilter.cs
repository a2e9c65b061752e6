// Stand-in for Unity's MeshFilter and Mesh: the filter holds the mesh data set on it.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        [SerializeField]
        private Mesh m_Mesh;

        // The filter's own mesh, made on first use, so a shared asset is never changed through it.
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                }
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public int[] triangles { get; set; } = new int[0];
    }
}
