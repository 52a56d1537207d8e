/*
 * Gives the chip controller this game's scene lookup and places chips at local position 0 for
 * every user.
 */
using Casino;
using Sfs2X.Entities;
using UnityEngine;

namespace Sam {
    public class SAMChipController : Casino.CasinoChipController {
        private GameScene _samGameScene;

        protected override GameScene GameScene {
            get {
                if (_samGameScene == null) {
                    _samGameScene = GetComponent<SAMGameScene>();
                }
                return _samGameScene;
            }
        }


        /// <summary>
        /// Returns 0 whatever user is passed in.
        /// </summary>
        public override int GetCasinoLocalPosition(User user) {
            return 0;           
        }
    }
}
