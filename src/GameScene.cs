using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// A scene inside a game room: repaints from the room's state and leaves it for the main menu.
/// </summary>
public abstract class GameScene : BaseScene
{
    public virtual void RepaintScene(string debug)
    {
    }

    public virtual void ForceLeaveRoom(string message)
    {
        smartFox.Send(new LeaveRoomRequest());
        ForceShowMainmenu(message);
    }

    public virtual void ForceShowMainmenu(string message)
    {
        Context.isShowTopup = false;
        Context.Messenger.AddMessage(message);
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// As ForceShowMainmenu, and the main menu opens its top-up box.
    /// </summary>
    public virtual void ForceShowMainmenuAndTopup(string message)
    {
        ForceShowMainmenu(message);
        Context.isShowTopup = true;
    }
}
