/*
 * Deals the community cards for a betting round. Run first sends bet chips to the pot, then either
 * completes at once when the shared grid already holds enough cards or starts a coroutine on the
 * game scene. For each entry of communityCards, the coroutine creates a card at the dealer
 * position, adds it to the shared grid and waits. It then flips the grid's cards, marks the best
 * combination and calls onNormalComplete. CompeleteDotween sets a flag so all remaining steps are
 * skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Casino;
using UnityEngine;

namespace Poker
{
#pragma warning disable 0618, 0109
    public class PokerDealCommunityCardAnimation : PokerBaseAnimation
    {
        private bool _isForceComplete = false;
        private String[] _cummunityCards;

        public PokerDealCommunityCardAnimation(PokerDealCommunityCardsResponse communityCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            this.baseResponse = communityCardResponse;

            this.onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
            // The array is kept as given. An empty array adds no cards, but the coroutine still
            // waits, flips the grid and completes.
            this._cummunityCards = communityCardResponse.communityCards;
        }

        private PokerDealCommunityCardsResponse _pokerDealCommunityCardsResponse
        {
            get
            {
                return (PokerDealCommunityCardsResponse)this.baseResponse;
            }
        }


        override public void Run()
        {
            if (_isForceComplete == false)
            {
                pokerChipController.MoveChipToPot();
            }
            // Skips dealing when the shared grid already holds at least dealCardRound + 2 cards;
            // with dealCardRound 1, that means 3 or more. Chips have still moved to the pot.
            if (pokerCardController.GetDeckCardCount() >= _pokerDealCommunityCardsResponse.dealCardRound + 2)
            {
                // Unlike the other steps in Run, this check and its callback are not gated by
                // _isForceComplete.
                onNormalComplete();
                return;
            }
            if (_isForceComplete == false)
            {
                pokerGameScene.StartCoroutine(this.DealCommunityCard(_cummunityCards));
            }
        }

        IEnumerator DealCommunityCard(String[] _cummunityCards)
        {
            for (int i = 0; i < _cummunityCards.Length; i++)
            {
                if (_isForceComplete == false)
                {
                    CasinoCard casinoCard = pokerCardController.GetBackCardFromPrefab().GetComponent<CasinoCard>();
                    casinoCard.SetCard(_cummunityCards[i]);
                    casinoCard.SetPosition(pokerGameScene.GetDealerPosition());
                    pokerCardController.AddToDeckContainerGrid(casinoCard);
                    // Each card waits DEAL_COMMUNITY_CARD_FLY_TIME before the next one, so three
                    // cards take three such intervals before the flip delay.
                    yield return new WaitForSeconds(PokerConstant.DEAL_COMMUNITY_CARD_FLY_TIME);
                }
            }
            if (_isForceComplete == false)
            {
                yield return new WaitForSeconds(PokerConstant.DEAL_COMMUNITY_CARD_FLIP_DELAY);
            }

            float timeFlipCard = 0;
            // Flips every card the shared grid returns, not only those added in this call. The
            // duration of the last flip sets the wait below.
            foreach (PokerCard pokercard in pokerCardController.GetDeckCardList())
            {
                if (_isForceComplete == false)
                {
                    timeFlipCard = pokercard.FlipCard();
                }
            }
            if (_isForceComplete == false)
            {
                yield return new WaitForSeconds(timeFlipCard);
            }

            if (_isForceComplete == false)
            {
                pokerGameScene.SetHighComboCard();
            }

            if (_isForceComplete == false)
            {
                onNormalComplete();
            }
        }
        
        override protected void CompeleteDotween()
        {
            _isForceComplete = true;
            DOTween.CompleteAll();
        }
    }
}
