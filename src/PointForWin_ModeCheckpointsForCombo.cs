using UnityEngine;

/// <summary>
/// A checkpoint of the CheckpointsForOneCombo mode. It counts once, when the player enters it.
/// </summary>
public class PointForWin_ModeCheckpointsForCombo : MonoBehaviour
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
