// Stand-in for Unity's Time: game time, advanced only by the frame loop (Engine.RunFrame).
namespace UnityEngine
{
    public static class Time
    {
        // Kept in double so that many small frames add up exactly enough for WaitForSeconds.
        internal static double s_Time;
        internal static double s_FixedTime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;
        // Inside FixedUpdate, deltaTime is the fixed step.
        internal static bool s_InFixedStep;

        public static float deltaTime
        {
            get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; }
        }

        public static float fixedDeltaTime
        {
            get { return 1f / 60f; }
        }

        // Time is not scaled here, and the host runs frames in real time: this is the game time.
        public static float realtimeSinceStartup
        {
            get { return (float)s_Time; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }
    }
}
