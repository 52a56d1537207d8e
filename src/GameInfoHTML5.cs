/*
 * Supplies BaseGameInfo overrides that report the platform "HTML5" and the SFSDevice WEBGL value
 * as the device type.
 */
using UnityEngine;

public class GameInfoHTML5 : BaseGameInfo
{
    public GameInfoHTML5()
    {
    }

    override public string Platform
    {
        get
        {
            return "HTML5";
            
        }
    }

    override public int DeviceType
    {
        get
        {
            return (int)SFSDevice.WEBGL;
        }

    }

}
