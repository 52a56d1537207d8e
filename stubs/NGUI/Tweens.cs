// Stand-in for NGUI's tweens (UITweener, TweenScale, TweenPosition): run on Engine.Tick and end on their `to` value.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    private float factor = -1f;

    public void ResetToBeginning()
    {
        factor = 0f;
        Apply(0f);
    }

    public void PlayForward()
    {
        if (factor < 0f || factor >= 1f)
        {
            factor = 0f;
        }
        enabled = true;
        Engine.Tick -= Step;
        Engine.Tick += Step;
    }

    private void Step(float dt)
    {
        if (this == null)
        {
            Engine.Tick -= Step;
            return;
        }
        if (!isActiveAndEnabled)
        {
            return;
        }
        factor = duration > 0f ? System.Math.Min(1f, factor + dt / duration) : 1f;
        Apply(factor);
        if (factor >= 1f)
        {
            Engine.Tick -= Step;
        }
    }

    protected abstract void Apply(float f);

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return a + (b - a) * f;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float f)
    {
        transform.localScale = Lerp(from, to, f);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float f)
    {
        transform.localPosition = Lerp(from, to, f);
    }

    /// <summary>Moves go's local position from where it is to pos over duration seconds.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tp.from = go.transform.localPosition;
        tp.to = pos;
        tp.duration = duration;
        tp.ResetToBeginning();
        tp.PlayForward();
        return tp;
    }
}
