using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows "+score" for each scored trick and replays its fade.
/// </summary>
public class ScoreAnimation : MonoBehaviour
{
    public static ScoreAnimation instance;

    void OnEnable()
    {
        instance = this;
        FREERUN_GAME.ScoreCheck += ShowScore;
    }

    void OnDisable()
    {
        instance = null;
        FREERUN_GAME.ScoreCheck -= ShowScore;
    }

    void ShowScore(float score)
    {
        GetComponent<Text>().text = "+" + score;
        TweenAlphaCanvas fade = GetComponent<TweenAlphaCanvas>();
        fade.enabled = true;
        fade.ResetToBeginning();
    }
}
