/*
 * Supplies BaseGameInfo overrides for a standalone multiplayer build: platform "EXE", the
 * STANDALONE device type, and identity values made anew on each read.
 */
using UnityEngine;

public class GameInfoMultiEXE : BaseGameInfo
{
    #region public

    public GameInfoMultiEXE()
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

    override public string DeviceId
    {
        get
        {

            // Returns the current UTC tick count as text, so reads at different moments give
            // different ids; nothing is cached.
            return System.DateTime.UtcNow.Ticks + "";
        }
    }

    override public string DisplayName
    {
        get
        {

            // A new random name is generated on every read.
            return NameGenerator.GenRandomName();
        }
    }

    override public string UserName
    {
        get
        {

            return System.DateTime.UtcNow.Ticks + "";

        }

    }

    #endregion
}
