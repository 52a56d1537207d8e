using Casino;
using UnityEngine;

namespace Sam {
    /// <summary>
    /// Seat avatar with the mark of a player who declared Sam.
    /// </summary>
    public class SAMAvatarContainer : CasinoAvatarContainer {
        public GameObject callSamSprite;

        public void HideCallSam() {
            callSamSprite.SetActive(false);
        }
    }
}
