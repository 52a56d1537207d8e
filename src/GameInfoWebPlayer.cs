/*
 * Supplies BaseGameInfo overrides naming the platform "WebPlayer" and returning the SFSDevice
 * WEBPLAYER value, cast to int, as device type.
 */
using UnityEngine;

public class GameInfoWebPlayer : BaseGameInfo
{
    #region public

    public GameInfoWebPlayer()
    { }

    override public string Platform
    {
        get
        {
            return "WebPlayer";

        }

    }

    override public int DeviceType
    {
        get
        {

            return (int)SFSDevice.WEBPLAYER;

        }

    }

    #endregion
}
