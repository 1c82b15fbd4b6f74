// Stand-in for Unity's UI Graphic: something drawn on a canvas, with a color.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
