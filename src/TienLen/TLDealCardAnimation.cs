/*
 * Animates a Tien Len deal as a coroutine started on the scene. Face-down cards leave the deck one
 * at a time, 0.1 seconds apart, seat by seat in local-position order. Only seat 0 gets card faces
 * and depths, taken from the response's deckArray. Afterwards the hands are either repositioned
 * with tweens before the normal completion is called, or, once CompeleteDotween has set the force
 * flag, snapped straight into place.
 */
using Casino;

using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities;
using UnityEngine;
using TienLen;
using DG.Tweening;

namespace TienLen
{
    public class TLDealCardAnimation : TLBaseAnimation
    {
        List<int> _positionList;
        bool _isForceComplete;

        public TLDealCardAnimation(TLDealCardResponse dealCardResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            baseResponse = dealCardResponse;
            // The seat list is read at construction and used at the end to reposition the seats
            // handled after seat 0.
            _positionList = TLRoomUtils.GetPlayerLocalPosition();
            onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        TLDealCardResponse _tlDealCardResponse
        {
            get { return (TLDealCardResponse)baseResponse; }
        }

        #region implemented abstract members of BaseAnimation

        public override void Run()
        {
            tlGameScene.StartCoroutine(DealCard());
        }

        IEnumerator DealCard()
        {
            Debug.Log("joined room: " + RoomUtils.JoinedRoom.Id);
            int chip = Context.GetMinRoomChipByGroup(Context.currentGroupIndex);
            // Sorting for seat 0 is off while cards arrive and is set back to Custom once the deal
            // loop ends.
            tlCardController.SetCardContainerSorting(0, UIGrid.Sorting.None);
            tlCardController.SetDeckActive(true);
            tlCardController.MoveHoldCardToDeck();
            tlCardController.ResetDeckCards();

            List<User> userList = RoomUtils.GetPlayerList();
            // Ordering by local position makes the deal go round from seat 0 upward.
            userList.Sort((User user1,User user2) => {
                return TLUserUtils.GetLocalPosition(user1) - TLUserUtils.GetLocalPosition(user2);
            });
            foreach (User user in userList) {
                int cardCount = CasinoUserUtils.GetCardCount(user);
                int localPosition = TLUserUtils.GetLocalPosition(user);
                for (int i = 0; i < cardCount; i++) {
                    // Once forced, the remaining cards are skipped with no further waits, so the
                    // rest of the coroutine finishes as soon as it resumes.
                    if (!_isForceComplete) {

                        var card = tlCardController.GetBackCardFromDeck().GetComponent<TLCard>();
                        if (localPosition == 0) {
                            // deckArray must hold at least as many entries as the local user's
                            // card count.
                            card.SetCard(_tlDealCardResponse.deckArray[i]);
                            card.SetDepth(i);
                        }
                        tlCardController.AddToCardContainerGrid(localPosition, card);

                        MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
                        yield return new WaitForSeconds(0.1f);
                    }
                }

                // Shows the sort button and lays out seat 0 after the local user's cards, on the
                // forced path too.
                if (user.IsItMe) {
                    tlGameScene.sortUIButton.gameObject.SetActive(true);
                    tlCardController.RepositionCardContainer(0);
                    tlParticleController.PlayLightBox();
                }
            }
            tlCardController.SetCardContainerSorting(0, UIGrid.Sorting.Custom);

            if (!_isForceComplete) {
                yield return new WaitForSeconds(0.5f);
                tlCardController.RepositionCardContainer(0);
                foreach (var otherIndex in _positionList) {
                    tlCardController.RepositionCardContainer(otherIndex);
                }

                // Waits one grid move time so the repositioning tweens finish before completion.
                float flyTime = UICasinoGrid.moveTime;
                tlCardController.SetDeckActive(false);
                yield return new WaitForSeconds(flyTime);
                if (onNormalComplete != null) {
                    onNormalComplete();
                }
            } else {
                // On the forced path, hands are placed without waiting and onNormalComplete is not
                // called from here.
                tlCardController.ForceRepositionCardContainer(0);
                foreach (int otherIndex in _positionList) {
                    tlCardController.ForceRepositionCardContainer(otherIndex);
                }
            }
            // Hides the deck on both paths; on the normal path this repeats the earlier call.
            tlCardController.SetDeckActive(false);
		}

        protected override void CompeleteDotween()
        {
            // The flag stops the coroutine's pending deals and waits, and DOTween.CompleteAll
            // finishes every running tween, not just this animation's.
            _isForceComplete = true;
            DOTween.CompleteAll();
        }

        #endregion
    }
}
