// Stand-in for NGUI's UITexture: a drawn texture that can be turned on and off.
using UnityEngine;

public class UITexture : MonoBehaviour
{
}
