/*
 * Gives TienLen chips the lazily cached TienLen scene and puts every user at local position 0.
 */
using UnityEngine;
using Casino;
using Sfs2X.Entities;

namespace TienLen
{
public class TLChipController : Casino.CasinoChipController 
{
    private GameScene _tlGameScene;
        
     override protected GameScene GameScene {
        get {
            if (_tlGameScene == null)
            {
                _tlGameScene = GetComponent<TLGameScene>();
            }
            return _tlGameScene;
        }
    }
    
        public override int GetCasinoLocalPosition(User user)
    {
        return 0;
    }
}
}
