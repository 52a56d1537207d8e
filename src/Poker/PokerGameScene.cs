using System;
using System.Collections.Generic;
using Casino;
using Sfs2X.Core;
using UnityEngine;

namespace Poker
{
    /// <summary>
    /// Scene of the hold'em table: sends the hole-card deal and the community-card deal to their
    /// responses, and lights the cards the server names as your best hand.
    /// </summary>
    public sealed class PokerGameScene : CasinoGameScene
    {
        public GameObject dealerButton;

        CasinoAvatarController _avatarController;
        public override CasinoAvatarController AvatarController
        {
            get
            {
                if (_avatarController == null)
                {
                    _avatarController = GetComponent<PokerAvatarController>();
                }
                return _avatarController;
            }
        }

        CasinoParticleController _particleController;
        public override CasinoParticleController ParticleController
        {
            get
            {
                if (_particleController == null)
                {
                    _particleController = GetComponent<PokerParticleController>();
                }
                return _particleController;
            }
        }

        CasinoCardController _cardController;
        public override CasinoCardController CardController
        {
            get
            {
                if (_cardController == null)
                {
                    _cardController = GetComponent<PokerCardController>();
                }
                return _cardController;
            }
        }

        CasinoChipController _chipController;
        public override CasinoChipController ChipController
        {
            get
            {
                if (_chipController == null)
                {
                    _chipController = GetComponent<PokerChipController>();
                }
                return _chipController;
            }
        }

        public override int TotalSeat
        {
            get { return PokerConstant.TOTAL_POSITION; }
        }

        public override string TableInfo
        {
            get { return Language.BET + ": " + Joker2XUtils.FormatChip(Context.GetBetRoomChipByGroup(Context.currentGroupIndex)) + " " + Language.CHIP; }
        }

        public override bool IsPlaying()
        {
            return PokerUserUtils.IsPlaying(smartFox.MySelf);
        }

        public override void OnExtensionResponse(BaseEvent evt)
        {
            if ((string)evt.Params["cmd"] == PokerConstant.DEAL_COMMUNITY_CARDS)
            {
                PokerDealCommunityCardsResponse.RunMessage(evt, this);
            }
            else
            {
                base.OnExtensionResponse(evt);
            }
        }

        protected override void OnDealCard(BaseEvent evt)
        {
            PokerDealCardResponse.RunMessage(evt, this);
        }

        /// <summary>
        /// The community cards fly from the dealer button.
        /// </summary>
        public Vector3 GetDealerPosition()
        {
            return dealerButton.transform.position;
        }

        /// <summary>
        /// Lights your hole cards and community cards that the server names as your best hand and
        /// greys the others; with no hand named, the cards are left as they are.
        /// </summary>
        public void SetHighComboCard()
        {
            string[] highCombo = PokerUserUtils.GetMeHighCombo();
            if (highCombo.Length == 0)
            {
                return;
            }
            List<CasinoCard> cards = CardController.GetCardContainer(0).GetCardList();
            cards.AddRange(CardController.GetDeckCardList());
            foreach (PokerCard card in cards)
            {
                if (Array.IndexOf(highCombo, card.GetRankSuit()) >= 0)
                {
                    card.HighLight();
                }
                else
                {
                    card.RemoveHighLight();
                }
            }
        }
    }
}
