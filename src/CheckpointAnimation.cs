/*
 * Restarts this object's alpha fade from its beginning each time CheckpointCheck is raised.
 * instance and the subscription exist only while the object is enabled.
 */
using UnityEngine;

/// <summary>
/// Replays its fade for each reached checkpoint.
/// </summary>
public class CheckpointAnimation : MonoBehaviour
{
    public static CheckpointAnimation instance;

    void OnEnable()
    {
        instance = this;
        FREERUN_GAME.CheckpointCheck += ShowCheckpoint;
    }

    void OnDisable()
    {
        // Clearing instance on disable keeps it from pointing at a disabled animation.
        instance = null;
        FREERUN_GAME.CheckpointCheck -= ShowCheckpoint;
    }

    void ShowCheckpoint()
    {
        TweenAlphaCanvas fade = GetComponent<TweenAlphaCanvas>();
        fade.enabled = true;
        fade.ResetToBeginning();
    }
}
