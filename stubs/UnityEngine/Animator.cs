// Stand-in for Unity's Animator and RuntimeAnimatorController: keeps the controller and speed set on
// it; no animation is played.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [field: SerializeField]
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        [field: SerializeField]
        public float speed { get; set; } = 1f;
    }

    // An animator controller asset; art is not shipped, so it is a named placeholder.
    public class RuntimeAnimatorController : Object
    {
    }
}
