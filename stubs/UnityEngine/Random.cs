// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }
}
