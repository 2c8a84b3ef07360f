// Stand-in for Unity's Random (the engine is not here): a seedable generator built on System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private const int Steps = 1 << 24;
        private static System.Random s_Generator = new System.Random();

        public static void InitState(int seed)
        {
            s_Generator = new System.Random(seed);
        }

        // 0 to 1, both ends included.
        public static float value
        {
            get { return (float)s_Generator.Next(0, Steps + 1) / Steps; }
        }

        // min to max, both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min included, max excluded; min when the range is empty.
        public static int Range(int min, int max)
        {
            return max > min ? s_Generator.Next(min, max) : min;
        }
    }
}
