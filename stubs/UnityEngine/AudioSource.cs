// Stand-in for Unity's AudioSource and AudioClip: keeps its clip and settings and whether it is
// playing; no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [field: SerializeField]
        public AudioClip clip { get; set; }

        [field: SerializeField]
        public float volume { get; set; } = 1f;

        [field: SerializeField]
        public bool loop { get; set; }

        [field: SerializeField]
        public bool playOnAwake { get; set; } = true;

        // From Play until Stop.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // A sound asset; sound is not shipped, so a clip is a named placeholder.
    public class AudioClip : Object
    {
    }
}
