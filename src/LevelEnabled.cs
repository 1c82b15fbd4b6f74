/*
 * Drives one level button on the level map. It shows the level number, the distance and difficulty
 * skulls, and a lock or a flag read from the saved levelNenabled keys. SelectLevel stores the
 * chosen level, game type and map, then hands off to LevelSelect.Play_EnergyCheck, which counts
 * the play against energy and loads the scene.
 */
using UnityEngine;

using UnityEngine.UI;

using AssemblyCSharp;

public class LevelEnabled : MonoBehaviour {

    //Definition level
    public int current;
    string str;
    string strNext;

    public int next;

    [Header("NumberLabel")]
    public Text NumberLabel;
    [Header("Lock")]
    public GameObject locker;
    [Header("King")]
    public GameObject kingLogo;
    public bool king;

    [Header("Distance Label")]
    public Text distLabel;
    [Header("Flag")]
    public GameObject Flag;

    [Header("Skull")]
    public int Difficult;
    public Sprite blackSkull;
    public Transform Skulls;

    int Distance;

    void Init()
    {
        if (CustomeBalance.instance)
        {
            // current is 1-based, so level 1 reads index 0. Without balance data, level 3 gets 250
            // + 50 × 3 = 400, shown as "400M".
            Distance = (int)CustomeBalance.LevelDistance[current - 1];
        }
        else
        {
            Distance = 250 + 50 * current;
        }
    }

    void Start()
    {
        Init();
        str = "level" + current + "enabled";
        strNext = "level" + next + "enabled";

        NumberLabel.text = "" + current;
        distLabel.text = "" + Distance + "M";

        if (Difficult > 0)
        {
            // Blackens the first Difficult children of Skulls. Difficult must not exceed the
            // number of children, or GetChild fails.
            for (int i = 0; i < Difficult; i++)
            {
                Skulls.GetChild(i).GetComponent<Image>().sprite = blackSkull;
            }
        }

        if (PlayerPrefsHelper.GetInt(str, 0) != 1)
        {
            locker.SetActive(true);
            Flag.SetActive(false);
        }
        else
        {
            locker.SetActive(false);
            // An unlocked level shows its flag only when the next level is unlocked too.
            if (PlayerPrefsHelper.GetInt(strNext, 0) != 1)
            {
                Flag.SetActive(false);
            }
            else
            {
                Flag.SetActive(true);
            }
        }
        if (king)
        {
            kingLogo.SetActive(true);
        }
        else
        {
            kingLogo.SetActive(false);
        }
    }

    public void SelectLevel()
    {
        if (PlayerPrefsHelper.GetInt(str, 0) != 1)
        {
            SoundPlayer.Instance.Play("menu_level_locked");
        }
        else
        {
            PlayerPrefsHelper.SetInt("Level", current);
            PlayerPrefsHelper.SetInt("GameType", gameObject.GetComponent<GameTypeActivator>().GameType);
            PlayerPrefsHelper.SetString("Map", gameObject.GetComponent<GameTypeActivator>().map.ToString());

            
            GameObject.FindGameObjectWithTag("Main").GetComponent<LevelSelect>().Play_EnergyCheck();
        }
    }

    /// <summary>
    /// Rebuilds both keys from current and next each time the button is enabled.
    /// </summary>
    void OnEnable()
    {
        str = "level" + current + "enabled";
        strNext = "level" + next + "enabled";

    }
}
