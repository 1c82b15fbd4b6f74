using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of the Graphic on the same object from `from` to `to`.
/// </summary>
public class TweenAlphaCanvas : UITweener
{
    public float from = 1f;
    public float to = 0f;

    protected override void OnUpdate(float value)
    {
        Graphic graphic = GetComponent<Graphic>();
        Color color = graphic.color;
        color.a = Mathf.Lerp(from, to, value);
        graphic.color = color;
    }
}
