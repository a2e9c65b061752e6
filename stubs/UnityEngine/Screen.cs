// Stand-in for Unity's Screen: a 1280x720 display; SetResolution and fullScreen keep what is set.
namespace UnityEngine
{
    public static class Screen
    {
        private static readonly Resolution display = new Resolution { width = 1280, height = 720 };

        public static int width { get; private set; } = display.width;

        public static int height { get; private set; } = display.height;

        public static bool fullScreen { get; set; }

        // The monitor's own resolution.
        public static Resolution currentResolution
        {
            get { return display; }
        }

        // The modes the monitor offers, largest last.
        public static Resolution[] resolutions
        {
            get { return new Resolution[] { display }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }
    }
}
