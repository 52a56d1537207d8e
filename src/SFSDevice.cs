/// <summary>
/// Device codes sent to the game server as BaseGameInfo.DeviceType.
/// </summary>
public enum SFSDevice
{
    UNITY_EDITOR,
    STANDALONE,
    WEBPLAYER,
    WEBGL
}
