/*
 * Shows or hides the dealer marker sprite on a seat avatar. It also hides the kick button every
 * time user info is refreshed.
 */
using Casino;
using Sfs2X.Entities;
using UnityEngine;

namespace BaCay
{
    public class BCAvatarContainer : CasinoAvatarContainer
    {
        public GameObject dealerSprite;

        /// <summary>
        /// Resets the sprite name from localization before toggling, so the marker uses the current
        /// localized sprite name each time it is shown.
        /// </summary>
        public void ShowDealerSprite(bool isShow)
        {
            dealerSprite.GetComponent<UISprite>().spriteName = BCLanguage.BACAY_CHUONG_SPRITE;
            dealerSprite.SetActive(isShow);
        }

        public override void UpdateUserInfo(User user)
        {
            base.UpdateUserInfo(user);
            // Runs after the base update so it overrides whatever kick-button visibility the base
            // set.
            kickButton.SetActive(false);
        }
    }
}
