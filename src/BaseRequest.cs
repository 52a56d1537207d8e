using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// One request to the server; subclasses build it and offer a static SendMessage.
/// </summary>
public abstract class BaseRequest
{
    protected bool isShowWaiting = true;

    protected abstract IRequest Request { get; }
    protected abstract string Dump { get; }

    public void Send()
    {
        if (isShowWaiting)
        {
            Context.Waiting.ShowWaiting();
        }
        Debug.Log("request: " + Dump);
        SmartFoxConnection.Connection.Send(Request);
    }
}
