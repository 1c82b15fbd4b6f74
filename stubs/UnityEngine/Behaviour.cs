// Stand-in for the Unity engine's Behaviour: a component that can be turned on and off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour script) Host.Refresh(script);
            }
        }
    }
}
