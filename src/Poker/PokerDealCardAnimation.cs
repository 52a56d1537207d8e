/*
 * Plays the opening deal of a poker hand. Run removes all cards, then a coroutine hosted on the
 * game scene drops two face-down cards at each seat and gives the local seat its hold cards. It
 * then flips those cards and marks the best combination before calling onNormalComplete. Seats and
 * hold cards are read once in the constructor, so later changes are not seen. CompeleteDotween
 * sets a flag that makes the coroutine skip every remaining wait and action, so a forced run never
 * reaches onNormalComplete.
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
    public class PokerDealCardAnimation : PokerBaseAnimation
    {
        /// <summary>
        /// Set only by CompeleteDotween. Once true, Run and every later step of DealCard do
        /// nothing.
        /// </summary>
        private bool _isForceComplete = false;

        private List<int> _positionList;
        private String[] _holdCards;

        public PokerDealCardAnimation(PokerDealCardResponse dealCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            this.baseResponse = dealCardResponse;
            this._positionList = PokerRoomUtils.GetPlayerLocalPosition();
            this._holdCards = PokerUserUtils.GetMeHoldCard();

            this.onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        private PokerDealCardResponse _pokerDealCardResponse
        {
            get
            {
                return (PokerDealCardResponse)this.baseResponse;
            }
        }


        override public void Run()
        {
            if(_isForceComplete == false){
                pokerCardController.RemoveAllCard();
                pokerGameScene.StartCoroutine(this.DealCard(_positionList, _holdCards));
            }
        }

        IEnumerator DealCard(List<int> positionList, String[] holdCards)
        {
            for (int i = 0; i < positionList.Count; i++)
            {
                int location = positionList[i];

                // Two cards go to each seat, one every 0.1 s. With three seats, six cards take 0.6
                // s before the 0.5 s pause below.
                for (int j = 0; j < 2; j++)
                {
                    if(_isForceComplete == false){
                        PokerCard pokerCard = pokerCardController.GetBackCardFromPrefab().GetComponent<PokerCard>();
                        //Only Me!
                        if (location == 0 && holdCards.Length >= 2)
                        {
                            // j indexes the hold cards, so seat 0 gets the first two entries of
                            // holdCards while other seats keep card backs.
                            pokerCard.SetCard(holdCards[j]);
                        }
                        pokerCardController.AddToCardContainerGrid(location, pokerCard);
                        pokerCardController.RepositionCardContainer(location);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
            if (_isForceComplete == false)
            {
                yield return new WaitForSeconds(0.5f);
            }

            float timeFlipCard = 0;
            if (holdCards.Length >= 2 && pokerCardController.GetCardContainer(0).GetCardCount() > 0)
            {
                foreach (PokerCard pokercard in pokerCardController.GetCardContainer(0).GetCardList())
                {
                    if(_isForceComplete == false)
                    {
                        // Each flip overwrites timeFlipCard, so the wait below lasts as long as
                        // the last card's flip.
                        timeFlipCard = pokercard.FlipCard();
                    }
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
