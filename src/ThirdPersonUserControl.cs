using UnityEngine;

/// <summary>
/// The player's input on the character. The free run only turns it off.
/// </summary>
public class ThirdPersonUserControl : MonoBehaviour {
}
