using UnityEngine;

/// <summary>
/// The raise slider: its 0..1 value picks a chip amount between min and max, shown on
/// labelValue; its quick buttons send a fixed amount through a method of the scene.
/// </summary>
public class UICasinoSlider : UISlider
{
    public static new UICasinoSlider current;

    public UILabel labelValue;
    public UIButton[] quickButtons = new UIButton[0];

    int _min;
    int _max;

    /// <summary>
    /// The amount chosen on the current slider.
    /// </summary>
    public static int CurrentValue
    {
        get { return current == null ? 0 : current.ChipValue; }
    }

    public int ChipValue
    {
        get { return _min + (int)System.Math.Round(value * (_max - _min)); }
    }

    void Awake()
    {
        EventDelegate.Add(onChange, ShowValue);
    }

    void ShowValue()
    {
        if (labelValue != null)
        {
            labelValue.text = Joker2XUtils.FormatChip(ChipValue);
        }
    }

    public void SetMinMaxValue(int min, int max)
    {
        _min = min;
        _max = System.Math.Max(min, max);
        value = 0;
        ShowValue();
    }

    /// <summary>
    /// Also labels the quick buttons with quickValues; a press calls target.methodName(amount).
    /// Amounts outside min..max leave their button disabled.
    /// </summary>
    public void SetMinMaxValue(int min, int max, int[] quickValues, MonoBehaviour target, string methodName)
    {
        SetMinMaxValue(min, max);
        for (int i = 0; i < quickButtons.Length; i++)
        {
            int amount = i < quickValues.Length ? quickValues[i] : 0;
            UIButton button = quickButtons[i];
            button.GetComponentsInChildren<UILabel>(true)[0].text = Joker2XUtils.FormatChip(amount);
            button.isEnabled = amount > 0 && amount >= min && amount <= max;
            EventDelegate.Set(button.onClick, () => target.gameObject.SendMessage(methodName, amount));
        }
    }

    public void SetMinMaxValueStyleLieng(int min, int max, int[] quickValues, MonoBehaviour target, string methodName)
    {
        SetMinMaxValue(min, max, quickValues, target, methodName);
    }
}
