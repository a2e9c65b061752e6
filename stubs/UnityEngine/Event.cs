// Stand-in for Unity's Event (IMGUI): Event.current is the frame's key event, the first key that went
// down this frame, or a non-key event when none did.
namespace UnityEngine
{
    public class Event
    {
        private readonly KeyCode key;

        private Event(KeyCode key)
        {
            this.key = key;
        }

        public static Event current
        {
            get { return new Event(Input.firstKeyDown); }
        }

        public bool isKey
        {
            get { return key != KeyCode.None; }
        }

        public KeyCode keyCode
        {
            get { return key; }
        }
    }
}
