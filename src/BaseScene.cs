using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// Base of every scene component: holds the SmartFox client, registers the listeners when the
/// scene starts and pumps the client's event queue once a frame, as the SmartFox examples do.
/// </summary>
public abstract class BaseScene : MonoBehaviour
{
    protected SmartFox smartFox;

    protected virtual void Start()
    {
        Context.currentMono = this;
        smartFox = SmartFoxConnection.Connection;
        if (smartFox != null)
        {
            smartFox.RemoveAllEventListeners();
            AddEventListeners();
        }
    }

    protected virtual void AddEventListeners()
    {
        smartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        smartFox.AddEventListener(SFSEvent.USER_FIND_RESULT, evt => InviteListResponse.RunMessage(evt, this));
    }

    protected void Update()
    {
        if (smartFox != null)
        {
            smartFox.ProcessEvents();
        }
    }

    protected void OnDestroy()
    {
        if (smartFox != null)
        {
            smartFox.RemoveAllEventListeners();
        }
    }

    /// <summary>
    /// Commands any scene answers; table scenes handle their own first and pass the rest here.
    /// </summary>
    public virtual void OnExtensionResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        switch (cmd)
        {
            case CommonCmdTags.PINGV2:
                PingResponse.RunMessage(evt, this);
                break;
            case ResponseCmdTags.LOAD_CONFIG:
                VPConfigUtils.SetInfo((SFSObject)evt.Params["params"]);
                break;
            default:
                Debug.Log("unhandled cmd: " + cmd);
                break;
        }
    }
}
