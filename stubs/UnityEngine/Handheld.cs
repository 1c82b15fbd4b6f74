// Stand-in for the Unity engine's Handheld: the vibration is printed.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate() { System.Console.WriteLine("[vibrate]"); }
    }
}
