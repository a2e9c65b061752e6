// Stand-in for Anti-Cheat Toolkit's SpeedHackDetector (CodeStage.AntiCheat.Detectors): watches for a
// sped-up game clock and calls back when it finds one. Here game time comes from the host's own
// frame loop, which nothing can speed up, so the callback is kept and never called.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        private static Action detectionCallback;

        public static void StartDetection(Action callback)
        {
            detectionCallback = callback;
        }
    }
}
