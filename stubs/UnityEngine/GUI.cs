// Stand-in for Unity's immediate-mode GUI: nothing is drawn and no window exists to take focus. The
// host clicks a button by its text: Button answers true for it during the next OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static int focusedWindow = -1;

        /// <summary>The texts of the buttons drawn so far (for the host).</summary>
        public static readonly HashSet<string> buttons = new HashSet<string>();

        /// <summary>Set by the host: the text of the button being clicked.</summary>
        public static string clicked;

        public static bool Button(Rect position, string text)
        {
            buttons.Add(text);
            return text == clicked;
        }

        public static void FocusWindow(int windowID)
        {
            focusedWindow = windowID;
        }
    }
}
