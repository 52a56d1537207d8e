/*
 * Supplies BaseGameInfo overrides naming the platform "EXE" and returning the SFSDevice STANDALONE
 * value as the integer device type.
 */
using UnityEngine;

public class GameInfoSingleEXE : BaseGameInfo
{
    #region public

    public GameInfoSingleEXE()
    { }

    override public string Platform
    {
        get
        {
            return "EXE";

        }

    }

    override public int DeviceType
    {
        get
        {

            return (int)SFSDevice.STANDALONE;

        }

    }

    #endregion
}
