using UnityEngine;

/// <summary>
/// A dialog box opened through StaticGameObject; closing hides it for the next use.
/// </summary>
public abstract class BaseBox : MonoBehaviour
{
    public virtual void CloseBox()
    {
        gameObject.SetActive(false);
    }
}
