// Stand-in for the Unity engine's WaitForSeconds: a coroutine resumes after that much scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
