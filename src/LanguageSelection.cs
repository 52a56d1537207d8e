using UnityEngine;

/// <summary>
/// You can create a language selection window by using a simple drop-down list.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    /// <summary>
    /// The list is filled in Awake, so it already holds the languages before Start attaches the
    /// change handler.
    /// </summary>
    void Awake () { mList = GetComponent<UIPopupList>(); Refresh(); }
    /// <summary>
    /// UIPopupList.current is the list that raised onChange. Its value becomes the active language.
    /// </summary>
    void Start () { EventDelegate.Add(mList.onChange, delegate() { Localization.language = UIPopupList.current.value; }); }

    /// <summary>
    /// Refresh the drop-down list.
    /// </summary>

    public void Refresh ()
    {
        if (mList != null && Localization.knownLanguages != null)
        {
            // The list is cleared first, so calling Refresh again does not duplicate entries.
            mList.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
                mList.items.Add(Localization.knownLanguages[i]);

            mList.value = Localization.language;
        }
    }
}
