// Stand-in for Unity's colliders and Rigidbody2D: no physics runs (the game has its own); a collider
// keeps whether it is enabled, which NGUI reads to know what takes clicks.
namespace UnityEngine
{
    public class Collider : Component
    {
        [field: SerializeField]
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
    }
}
