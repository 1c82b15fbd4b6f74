using UnityEngine;

/// <summary>
/// A checkpoint of the CheckpointsForCombos mode. The player's entry counts as active when the
/// combo has reached FR_ScoresMode_ComboToActiveCheckpoint; an active checkpoint turns off, an
/// inactive one stays for another try.
/// </summary>
public class PointForWin_ModeCombo : MonoBehaviour
{
    public delegate void CheckPointEvent(bool isActive);
    public static event CheckPointEvent CheckPoint = delegate { };

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Player"))
            return;
        bool isActive = BonusControllerFR.combo >= PlayerPrefsHelper.GetInt("FR_ScoresMode_ComboToActiveCheckpoint");
        CheckPoint(isActive);
        if (isActive)
        {
            gameObject.SetActive(false);
        }
    }
}
