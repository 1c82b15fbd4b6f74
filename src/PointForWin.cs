using UnityEngine;

/// <summary>
/// A checkpoint of the FindCheckPoints mode. It counts once, when the player enters it.
/// </summary>
public class PointForWin : MonoBehaviour
{
    public delegate void CheckPointEvent();
    public static event CheckPointEvent CheckPoint = delegate { };

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            CheckPoint();
            gameObject.SetActive(false);
        }
    }
}
