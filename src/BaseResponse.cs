using Sfs2X.Core;
using UnityEngine;

/// <summary>
/// One server event handled in two steps: read it (UpdateBusiness), then show it (UpdateGUI).
/// </summary>
public abstract class BaseResponse
{
    protected BaseEvent evt;
    protected BaseScene baseScene;

    public void SetParams(BaseEvent evt, BaseScene gameScene)
    {
        this.evt = evt;
        this.baseScene = gameScene;
    }

    /// <summary>
    /// A response with isHideWaiting true ends the wait a request began.
    /// </summary>
    public virtual void Run(bool isHideWaiting = true)
    {
        if (isHideWaiting)
        {
            Context.Waiting.HideWaiting();
        }
        Debug.Log("response: " + Dump);
        UpdateBusiness();
        UpdateGUI();
    }

    public abstract void UpdateBusiness();
    public abstract void UpdateGUI();
    protected abstract string Dump { get; }
}
