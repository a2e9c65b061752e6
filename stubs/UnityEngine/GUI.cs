// Stand-in for Unity's immediate-mode GUI: nothing is drawn, so no button is ever clicked and no
// window exists to take focus.
namespace UnityEngine
{
    public static class GUI
    {
        private static int focusedWindow = -1;

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static void FocusWindow(int windowID)
        {
            focusedWindow = windowID;
        }
    }
}
