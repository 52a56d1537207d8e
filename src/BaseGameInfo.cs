using UnityEngine;

/// <summary>
/// What this client tells about itself: platform, device code and a device or guest identity, plus the
/// player's vibrate setting used by the turn reminders. Context.GameInfo holds the one made by
/// ForPlatform.
/// </summary>
public abstract class BaseGameInfo
{
    const string VibrateKey = "VIBRATE";

    public abstract string Platform { get; }

    public abstract int DeviceType { get; }

    public virtual string DeviceId { get; }

    public virtual string UserName { get; }

    public virtual string DisplayName { get; }

    /// <summary>
    /// The player's setting kept in PlayerPrefs (0 turns it off); on by default.
    /// </summary>
    public bool IsVibrate
    {
        get { return PlayerPrefs.GetInt(VibrateKey, 1) == 1; }
    }

    public void Vibrate()
    {
        Handheld.Vibrate();
    }

    /// <summary>
    /// Picks the info by the build's platform define; Config.multiExe picks the Multi* kind, whose fresh
    /// identity on every read lets several clients run side by side on one machine.
    /// </summary>
    public static BaseGameInfo ForPlatform()
    {
#if UNITY_EDITOR
        return Config.multiExe ? (BaseGameInfo)new GameInfoMultiEditor() : new GameInfoSingleEditor();
#elif UNITY_WEBGL
        return new GameInfoHTML5();
#elif UNITY_WEBPLAYER
        return new GameInfoWebPlayer();
#else
        return Config.multiExe ? (BaseGameInfo)new GameInfoMultiEXE() : new GameInfoSingleEXE();
#endif
    }
}
