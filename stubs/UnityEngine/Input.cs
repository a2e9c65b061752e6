// Stand-in for Unity's Input: the keyboard state the game polls, fed by the host (the Player or a test)
// between frames. A key that goes down is "down" for one frame and held until it goes up.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly object sync = new object();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        // In the order they went down, so the first is the frame's key event.
        private static readonly List<KeyCode> downThisFrame = new List<KeyCode>();
        private static readonly HashSet<KeyCode> releaseAtEndOfFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            lock (sync)
            {
                return held.Contains(key);
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            lock (sync)
            {
                return downThisFrame.Contains(key);
            }
        }

        public static bool anyKeyDown
        {
            get
            {
                lock (sync)
                {
                    return downThisFrame.Count > 0;
                }
            }
        }

        /// <summary>Host: holds (down = true) or releases a key from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            lock (sync)
            {
                if (down)
                {
                    if (held.Add(key))
                    {
                        downThisFrame.Add(key);
                    }
                }
                else
                {
                    held.Remove(key);
                    releaseAtEndOfFrame.Remove(key);
                }
            }
        }

        /// <summary>Host: presses a key for the next frame only; it is released when that frame ends.</summary>
        public static void PressKey(KeyCode key)
        {
            lock (sync)
            {
                if (held.Add(key))
                {
                    downThisFrame.Add(key);
                    releaseAtEndOfFrame.Add(key);
                }
            }
        }

        // The key whose going down is this frame's key event (Event.current), or None.
        internal static KeyCode firstKeyDown
        {
            get
            {
                lock (sync)
                {
                    return downThisFrame.Count > 0 ? downThisFrame[0] : KeyCode.None;
                }
            }
        }

        // Called by the frame loop after every frame: the one-frame states end and pressed keys go up.
        internal static void EndFrame()
        {
            lock (sync)
            {
                downThisFrame.Clear();
                foreach (KeyCode key in releaseAtEndOfFrame)
                {
                    held.Remove(key);
                }
                releaseAtEndOfFrame.Clear();
            }
        }
    }
}
