/*
 * Shows another seat's played cards in Tien Len. The constructor splits the response's
 * dash-separated cardActed into _deckArray. Run calls DealCard, which returns 0 when the card
 * controller already has those cards. Otherwise DealCard takes that many back cards from the
 * seat's container, gives them faces and depths from 10 upward, plays them and stores their
 * evaluation on the controller. A positive move time makes a coroutine wait that long before
 * calling the normal completion; otherwise the forced completion runs at once.
 */
using Casino;

using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    public class TLUserActionAnimation : TLBaseAnimation
    {
        Sequence[] _sequence;
        string[] _deckArray;
        bool _isForceComplete;

        public TLUserActionAnimation(TLUserActionResponse userActionResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            baseResponse = userActionResponse;
            if (userActionResponse.cardActed != null) {
                _deckArray = userActionResponse.cardActed.Split('-');
            }
            onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        TLUserActionResponse _tlUserActionResponse
        {
            get { return (TLUserActionResponse)baseResponse; }
        }

        public override void Run()
        {
            float moveCardTime = DealCard();

            if (moveCardTime > 0) {
                tlGameScene.StartCoroutine(WaitForMoveCard(moveCardTime));
            } else {
                Debug.Log("===UserActionAnimation=====================" + onForceComplete);

                // A zero time, as when the cards are already present, finishes through the forced
                // callback without waiting.
                if (onForceComplete != null) {
                    onForceComplete();
                }
            }
        }

        IEnumerator WaitForMoveCard(float moveCardTime)
        {
            yield return new WaitForSeconds(moveCardTime);
            if (onNormalComplete != null) {
                onNormalComplete();
            }
        }

        float DealCard()
        {
            if (tlCardController.HasCards(_deckArray)) {
                Debug.Log("===============Da ve roi");
                return 0;
            }

            MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
            List<TLCard> cards = new List<TLCard>();
            for (int i = 0; i < _deckArray.Length; i++) {
                var card = tlCardController.GetBackCardFromDeck(tlGameScene.CardController.GetCardContainer(_tlUserActionResponse.localPosition)).GetComponent<TLCard>();
                card.transform.parent = null;
                card.transform.localRotation = Quaternion.Euler(Vector3.zero);
                card.SetCard(_deckArray[i]);
                card.SetDepth(10 + i);
                cards.Add(card);
            }
            tlCardController.PlayCards(cards);
            tlCardController.EvalueResult = TLHandEvaluator.getEvalueCard(cards);

            // When forced, the seat and both history rows are placed instantly instead of being
            // tweened.
            if (!_isForceComplete) {
                tlGameScene.CardController.RepositionCardContainer(_tlUserActionResponse.localPosition);
            } else {
                tlCardController.ForceRepositionCardContainer(_tlUserActionResponse.localPosition);
                tlCardController.ForceRepositionHistory1Card();
                tlCardController.ForceRepositionHistory2Card();
            }
            // The returned move time decides whether Run waits or ends at once.
            return tlGameScene.CardController.GetMoveCardTime();
        }

        protected override void CompeleteDotween()
        {
            // The flag only affects a later DealCard call, and CompleteAll finishes every running
            // DOTween tween, not just this animation's.
            _isForceComplete = true;
            DOTween.CompleteAll();
        }
    }
}
