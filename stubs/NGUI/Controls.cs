// Stand-in for NGUI's UIProgressBar, UISlider and UIPopupList: values kept; a change runs onChange with `current` set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float mValue = 1f;

    /// <summary>0 to 1 (clamped).</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float v = System.Math.Max(0f, System.Math.Min(1f, value));
            if (v != mValue)
            {
                mValue = v;
                UIProgressBar before = current;
                current = this;
                EventDelegate.Execute(onChange);
                current = before;
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (value != mValue)
            {
                mValue = value;
                UIPopupList before = current;
                current = this;
                EventDelegate.Execute(onChange);
                current = before;
            }
        }
    }

    public void Clear()
    {
        items.Clear();
    }
}
