/*
 * Blinks its own GameObject by switching it active and inactive on a one-second cycle.
 */
using UnityEngine;

public class light : MonoBehaviour
{

    //эта скрипт для того, чтобы фонарь или сигнальное табло мигали

    float t;
    public bool wait;

    void Start()
    {
        t = 1f;

        // With wait set, Off fires at 0.5 s and On at 1 s; without it, On fires at 0.5 s and Off
        // at 1 s. Each repeats every second.
        if (wait)
        {
            InvokeRepeating("Off", t / 2, t);
            InvokeRepeating("On", t, t);
        }
        else
        {
            InvokeRepeating("Off", t, t);
            InvokeRepeating("On", t / 2, t);
        }

   
    }
    void On()
    {

        gameObject.SetActive(true);
    }
    void Off()
    {
        gameObject.SetActive(false);
    }

}
