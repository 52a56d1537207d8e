/*
 * Supplies BaseGameInfo overrides naming the platform "Editor" and returning the SFSDevice
 * UNITY_EDITOR value, cast to int, as device type.
 */
using UnityEngine;

public class GameInfoSingleEditor : BaseGameInfo
{
    #region public

    public GameInfoSingleEditor()
    { }

    override public string Platform
    {
        get
        {
            
                return "Editor";

            
        }

    }

    override public int DeviceType
    {
        get
        {

            return (int)SFSDevice.UNITY_EDITOR;

        }

    }
    #endregion
}
