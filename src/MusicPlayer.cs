using UnityEngine;

/// <summary>
/// The background music. Its AudioSource sits on a child object.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer Instance;

    public float Volume;

    void Awake()
    {
        Instance = this;
    }
}
