using Casino;
using JokerEnum;
using Sfs2X.Entities;
using UnityEngine;

namespace Poker
{
    /// <summary>
    /// Hole-card grids, one per seat, and the community grid (the deck container). Cards are made
    /// from the prefab as they are dealt.
    /// </summary>
    public class PokerCardController : CasinoCardController
    {
        PokerGameScene _pokerGameScene;
        protected override GameScene GameScene
        {
            get
            {
                if (_pokerGameScene == null)
                {
                    _pokerGameScene = GetComponent<PokerGameScene>();
                }
                return _pokerGameScene;
            }
        }

        /// <summary>
        /// A new face-down card on the table, not yet in any grid.
        /// </summary>
        public GameObject GetBackCardFromPrefab()
        {
            GameObject card = NGUITools.AddChild(gameObject, cardPrefab);
            card.GetComponent<PokerCard>().FlipBack();
            return card;
        }

        /// <summary>
        /// Rebuilds the table from the variables: each player's hole cards (yours face up; two
        /// backs for a player in a hand whose cards are not known), the community cards face up,
        /// then your best cards lit.
        /// </summary>
        public override void RepaintCard(string debug)
        {
            RemoveAllCard();
            bool isHandOn = RoomUtils.GetGameState() != ClientGameState.GS_IN_GAME_WAITING;
            foreach (User user in RoomUtils.GetPlayerList())
            {
                int location = PokerUserUtils.GetLocalPosition(user);
                if (location < 0)
                {
                    continue;
                }
                string[] holdCards = PokerUserUtils.GetCards(user, "listCard");
                if (holdCards.Length == 0 && isHandOn && PokerUserUtils.IsPlaying(user))
                {
                    holdCards = new[] { "", "" };
                }
                foreach (string rankSuit in holdCards)
                {
                    PokerCard card = GetBackCardFromPrefab().GetComponent<PokerCard>();
                    card.SetCard(rankSuit);
                    AddToCardContainerGrid(location, card);
                    if (user.IsItMe && rankSuit.Length == 2)
                    {
                        card.FlipCard();
                    }
                }
            }
            foreach (string rankSuit in PokerRoomUtils.GetCommunityCards())
            {
                PokerCard card = GetBackCardFromPrefab().GetComponent<PokerCard>();
                card.SetCard(rankSuit);
                AddToDeckContainerGrid(card);
                card.FlipCard();
            }
            ((PokerGameScene)GameScene).SetHighComboCard();
        }

        public override void RemoveCardOnLeaveRoom(int position)
        {
            if (position > -1)
            {
                cardContainerScripts[position].RemoveAllChild();
            }
        }
    }
}
