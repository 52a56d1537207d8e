using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// Keep-alive for the game server: called every frame, it sends at most one ping each
/// VPConfigUtils.PINGPONG_TIME seconds, and nothing while there is no connected client.
/// </summary>
public class JokerPing
{
    private static float nextPingTime;

    public static void SendPingPong()
    {
        SmartFox sfs = SmartFoxConnection.Connection;
        if (sfs == null || !sfs.IsConnected || Time.time < nextPingTime)
        {
            return;
        }
        nextPingTime = Time.time + VPConfigUtils.PINGPONG_TIME;
        sfs.Send(new ExtensionRequest(CommonCmdTags.PINGV2, new SFSObject()));
    }
}
