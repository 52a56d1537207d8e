/// <summary>
/// Supplies BaseGameInfo overrides for running in the Unity editor: platform "Editor", the
/// UNITY_EDITOR device type, and identity values built anew on every read.
/// </summary>
public class GameInfoMultiEditor : BaseGameInfo
{
    #region public

    public GameInfoMultiEditor()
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

    override public string DeviceId
    {
        get
        {

            return System.DateTime.UtcNow.Ticks + "";
        }
    }

    override public string DisplayName
    {
        get
        {

            return NameGenerator.GenRandomName();
        }
    }

    override public string UserName
    {
        get
        {

            // Reads the clock separately from DeviceId, so the two tick strings can differ even
            // when fetched together.
            return System.DateTime.UtcNow.Ticks + "";

        }

    }

    #endregion
}
