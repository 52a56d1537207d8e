// Stand-in for NGUI's UIButton, EventDelegate and UICamera (input); UICamera.Click/Press are stand-in-only input helpers.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
        }
    }
}

public class UIButton : MonoBehaviour
{
    /// <summary>The button whose onClick is running (set by UICamera.Click), else null.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite { get; set; }

    private bool clickable = true;

    /// <summary>False when set so (NGUI turns the collider off) or when the component is disabled.</summary>
    public bool isEnabled
    {
        get { return enabled && clickable; }
        set { clickable = value; }
    }
}

public static class UICamera
{
    /// <summary>
    /// Stand-in only: an NGUI click on `go`, as a touch would give it. An inactive object, a disabled button or a disabled collider takes none.
    /// Otherwise its UIButton's onClick runs (with UIButton.current set), then every script's OnClick().
    /// </summary>
    public static void Click(GameObject go)
    {
        if (!Reachable(go))
        {
            return;
        }
        UIButton button = go.GetComponent<UIButton>();
        if (button != null)
        {
            UIButton.current = button;
            try
            {
                EventDelegate.Execute(button.onClick);
            }
            finally
            {
                UIButton.current = null;
            }
        }
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Stand-in only: a press and release on `go`: OnPress(true), then OnPress(false).</summary>
    public static void Press(GameObject go)
    {
        if (!Reachable(go))
        {
            return;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    // NGUI sends events only to active objects with an enabled collider; a disabled button has its collider off.
    private static bool Reachable(GameObject go)
    {
        UIButton button = go.GetComponent<UIButton>();
        Collider collider = go.GetComponent<Collider>();
        Collider2D collider2D = go.GetComponent<Collider2D>();
        string why = !go.activeInHierarchy ? "inactive" : button != null && !button.isEnabled ? "button disabled"
            : (collider != null && !collider.enabled) || (collider2D != null && !collider2D.enabled) ? "collider disabled" : null;
        if (why != null)
        {
            Debug.Log("input ignored: " + go.name + " " + why);
        }
        return why == null;
    }
}
