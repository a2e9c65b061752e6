// Stand-in for Unity's Random: one seeded generator for the whole game; setting seed restarts it.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly object sync = new object();
        // Unseeded, each run differs, as in Unity.
        private static System.Random generator = new System.Random();

        public static int seed
        {
            set
            {
                lock (sync)
                {
                    generator = new System.Random(value);
                }
            }
        }

        // min inclusive, max exclusive; with max below min the range runs the other way
        // (max exclusive, min inclusive), and equal bounds give min.
        public static int Range(int min, int max)
        {
            lock (sync)
            {
                if (min < max)
                {
                    return generator.Next(min, max);
                }
                if (min > max)
                {
                    return min - generator.Next(0, min - max);
                }
                return min;
            }
        }

        // A float from min up to max.
        public static float Range(float min, float max)
        {
            lock (sync)
            {
                return min + (float)(generator.NextDouble() * (max - min));
            }
        }
    }
}
