/*
 * Adapts the shared avatar controller to TienLen: it finds the TienLen scene on the same object,
 * maps users to seats through TLUserUtils, and restarts the acting player's thinking timer after a
 * repaint.
 */
using UnityEngine;
using Sfs2X.Entities;

namespace TienLen
{
public class TLAvatarController: Casino.CasinoAvatarController {
    private GameScene _tlGameScene;

    override protected GameScene GameScene {
        get {
            // The scene is fetched once and cached; while no TLGameScene is found, each access
            // looks it up again.
            if (_tlGameScene == null)
            {
                _tlGameScene = GetComponent<TLGameScene>();
            }
            return _tlGameScene;
        }
    }
    
    public override int GetCasinoLocalPosition(User user)
    {
        return TLUserUtils.GetLocalPosition(user);
    }

    public override void RepaintTimeThinking()
    {
        Debug.Log("RepaintTimeThinking");
        User actor = Casino.CasinoRoomUtils.GetActor("RepaintScene");
        if (actor != null)
        {
            int totalTime = Context.GetGroupThinkingTimeByGroup(Context.currentGroupIndex);
            int remainTime = Casino.CasinoRoomUtils.GetRemainThinkingTime();
            // The time already used: a total of 20 with 15 remaining gives 5, so the restarted
            // timer gets 5 of 20.
            int processTime = totalTime - remainTime;
            // The running timer stops before the seat check, so a viewer acting leaves no timer
            // running at all.
            StopThinking("RepaintScene");

            if(TLUserUtils.GetLocalPosition(actor) == -1 ) {
                Debug.Log(actor.Id+" is viewer");
                return;
            }

            avatarContainerScipts[TLUserUtils.GetLocalPosition(actor)].StartThinking(processTime, totalTime, true, (thinkingParam) => {
                ((TLGameScene)GameScene).OnEndThinkingOfMe();
            }, actor);
        }
    }
}
}
