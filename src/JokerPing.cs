using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// Keep-alive for the game server: called every frame, it sends at most one ping each
/// VPConfigUtils.PINGPONG_TIME seconds (a period the server's config changes counts at once),
/// and nothing while there is no connected client; a new client is pinged at once.
/// </summary>
public class JokerPing
{
    private static float lastPingTime;
    private static SmartFox pinged;

    public static void SendPingPong()
    {
        SmartFox sfs = SmartFoxConnection.Connection;
        if (sfs == null || !sfs.IsConnected || (sfs == pinged && Time.time - lastPingTime < VPConfigUtils.PINGPONG_TIME))
        {
            return;
        }
        pinged = sfs;
        lastPingTime = Time.time;
        sfs.Send(new ExtensionRequest(CommonCmdTags.PINGV2, new SFSObject()));
    }
}
