// Stand-in for NGUI's UITweener: while enabled, runs its factor from 0 to 1 over duration, once
// (then turns itself off) or looping, and hands each value to the subclass.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop }

    public Style style = Style.Once;
    public float duration = 1f;

    float factor;
    int direction = 1;

    void Update()
    {
        factor += (duration > 0 ? Time.deltaTime / duration : 1f) * direction;
        bool finished = false;
        if (style == Style.Loop) factor -= (float)System.Math.Floor(factor);
        else if (direction > 0 ? factor >= 1 : factor <= 0)
        {
            factor = Mathf.Clamp01(factor);
            finished = true;
        }
        OnUpdate(factor);
        if (finished) enabled = false;
    }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0 : 1;
        OnUpdate(factor);
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    protected abstract void OnUpdate(float value);
}
