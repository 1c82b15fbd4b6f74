// Stand-in for the Unity engine's Animator: named states with their StateMachineBehaviours. No
// animation is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, List<StateMachineBehaviour>> states = new Dictionary<string, List<StateMachineBehaviour>>();

        /// <summary>Puts a behaviour on a state, as the animator controller asset does in Unity.</summary>
        public T AddStateMachineBehaviour<T>(string state) where T : StateMachineBehaviour, new()
        {
            if (!states.TryGetValue(state, out var list)) states[state] = list = new List<StateMachineBehaviour>();
            var behaviour = new T();
            list.Add(behaviour);
            return behaviour;
        }

        /// <summary>Parameters drive animations, and none play here.</summary>
        public void SetFloat(string name, float value) { }

        /// <summary>Enters the state: each of its behaviours gets OnStateEnter.</summary>
        public void Play(string stateName)
        {
            if (!states.TryGetValue(stateName, out var list))
            {
                Debug.LogError("Animator.Play: state '" + stateName + "' could not be found.");
                return;
            }
            foreach (var behaviour in list) behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }
    }
}
