using Sfs2X.Entities.Data;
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

/// <summary>
/// A request that sends the caller's data as it is under one command, with no waiting overlay.
/// </summary>
public abstract class DataRequest : BaseRequest
{
    private readonly string _cmd;
    private readonly ISFSObject _data;

    protected DataRequest(string cmd, ISFSObject data)
    {
        _cmd = cmd;
        _data = data;
        isShowWaiting = false;
    }

    protected override IRequest Request
    {
        get { return new ExtensionRequest(_cmd, _data); }
    }

    protected override string Dump
    {
        get { return GetType().Name; }
    }
}
