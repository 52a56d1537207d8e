using System;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// The server's settings ("s-loadconfig"): kept in VPConfigUtils, and the server's clock
/// (SERVER_TIME, milliseconds) sets DateUtils' offset for the turn timers. A config that
/// VPConfigUtils cannot read is refused and logged.
/// </summary>
public class LoadConfigResponse : BaseResponse
{
    public const string SERVER_TIME = "SERVER_TIME";

    public override void UpdateBusiness()
    {
        SFSObject config = (SFSObject)evt.Params["params"];
        try
        {
            VPConfigUtils.SetInfo(config);
        }
        catch (Exception e)
        {
            Debug.LogError("config refused: " + e.Message);
            return;
        }
        if (config.ContainsKey(SERVER_TIME))
        {
            DateUtils.SetDeltaTime(long.Parse(config.GetUtfString(SERVER_TIME)));
        }
    }

    public override void UpdateGUI()
    {
    }

    public static void RunMessage(BaseEvent evt, BaseScene gameScene)
    {
        BaseResponse response = new LoadConfigResponse();
        response.SetParams(evt, gameScene);
        response.Run(false);
    }

    protected override string Dump
    {
        get { return "LoadConfigResponse"; }
    }
}
