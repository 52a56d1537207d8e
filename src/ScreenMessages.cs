using UnityEngine;

/// <summary>
/// The waiting sign shown while a request waits for its answer.
/// </summary>
public class WaitingIndicator : MonoBehaviour
{
    public static WaitingIndicator Create()
    {
        GameObject go = new GameObject("Waiting");
        go.AddComponent<UILabel>().text = "...";
        go.SetActive(false);
        return go.AddComponent<WaitingIndicator>();
    }

    public void ShowWaiting()
    {
        gameObject.SetActive(true);
    }

    public void HideWaiting()
    {
        gameObject.SetActive(false);
    }
}

/// <summary>
/// A notice shown for some seconds, then hidden.
/// </summary>
public class TooltipManager : MonoBehaviour
{
    UILabel _label;
    float _timeLeft;

    public static TooltipManager Create()
    {
        GameObject go = new GameObject("Tooltip");
        TooltipManager tooltip = go.AddComponent<TooltipManager>();
        tooltip._label = go.AddComponent<UILabel>();
        go.SetActive(false);
        return tooltip;
    }

    public void AddMessage(string message, float seconds, string title, string icon)
    {
        _label.text = message;
        _timeLeft = seconds;
        gameObject.SetActive(true);
    }

    void Update()
    {
        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// A message box with a yes button and, when asked, a no button; either closes it.
/// </summary>
public class MessageBoxManager : MonoBehaviour
{
    UILabel _label;
    UIButton _yesButton;
    UIButton _noButton;
    Context.OnDeletegateObject _onYes;
    Context.OnDeletegateObject _onNo;
    object _yesParam;
    object _noParam;

    public static MessageBoxManager Create()
    {
        GameObject go = new GameObject("MessageBox");
        MessageBoxManager box = go.AddComponent<MessageBoxManager>();
        box._label = go.AddComponent<UILabel>();
        box._yesButton = AddButton(go, "Yes");
        box._noButton = AddButton(go, "No");
        EventDelegate.Set(box._yesButton.onClick, () => box.Close(box._onYes, box._yesParam));
        EventDelegate.Set(box._noButton.onClick, () => box.Close(box._onNo, box._noParam));
        go.SetActive(false);
        return box;
    }

    static UIButton AddButton(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<UILabel>();
        return go.AddComponent<UIButton>();
    }

    public void AddMessage(string message)
    {
        AddYesNoMessage(message, null, null, null, null, string.Empty, "OK", string.Empty, false);
    }

    public void AddYesNoMessage(string message, Context.OnDeletegateObject onYes, Context.OnDeletegateObject onNo,
        object yesParam, object noParam, string title, string yesText, string noText, bool isShowNo)
    {
        _label.text = string.IsNullOrEmpty(title) ? message : title + ": " + message;
        _onYes = onYes;
        _onNo = onNo;
        _yesParam = yesParam;
        _noParam = noParam;
        _yesButton.GetComponent<UILabel>().text = yesText;
        _noButton.GetComponent<UILabel>().text = string.IsNullOrEmpty(noText) ? "No" : noText;
        _noButton.gameObject.SetActive(isShowNo);
        gameObject.SetActive(true);
    }

    void Close(Context.OnDeletegateObject onClose, object param)
    {
        gameObject.SetActive(false);
        if (onClose != null)
        {
            onClose(param);
        }
    }
}
