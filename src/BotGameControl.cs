using UnityEngine;

/// <summary>
/// The finish of the race with the bot. The bot's mode is the stored "RandomBot" choice, picked at
/// random when there is none. Whoever enters the finish first decides the race.
/// </summary>
public class BotGameControl : MonoBehaviour
{
    public static BotGameControl instance;

    public enum BotMode { EazyMode, RandomMode, NextToThePlayer, HardMode }
    public BotMode botMode;

    bool finished;

    void Awake()
    {
        instance = this;
        if (!PlayerPrefsHelper.HasKey("RandomBot"))
        {
            PlayerPrefsHelper.SetInt("RandomBot", Random.Range(0, 4));
        }
        botMode = (BotMode)PlayerPrefsHelper.GetInt("RandomBot");
    }

    void OnTriggerEnter(Collider other)
    {
        if (finished)
            return;
        if (other.CompareTag("Player"))
        {
            finished = true;
            FREERUN_GAME.instance.Win();
        }
        else if (other.CompareTag("Bot"))
        {
            finished = true;
            FREERUN_GAME.instance.Lose();
        }
    }
}
