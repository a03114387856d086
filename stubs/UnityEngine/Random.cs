// Stand-in for Unity's Random: Range with an int maximum excluded and a float maximum included.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive)
            {
                return minInclusive;
            }
            return s_Random.Next(minInclusive, maxExclusive);
        }

        /// <summary>
        /// A value from 0 to 1, both included.
        /// </summary>
        public static float value
        {
            get { return s_Random.Next(0, 1000001) / 1000000f; }
        }
    }
}
