// Stand-in for the Unity engine's MonoBehaviour. Its messages (Awake, OnEnable, Start, Update,
// FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit, OnTriggerEnter/Stay) are found by name and
// sent by Host in Unity's order; invokes and coroutines run on scaled time.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        internal void ResetState() { awoken = onEnabled = started = false; }

        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Host.Cancel(this, null); }

        public void CancelInvoke(string methodName) { Host.Cancel(this, methodName); }

        public bool IsInvoking(string methodName) { return Host.IsScheduled(this, methodName); }

        public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine); }
    }
}
