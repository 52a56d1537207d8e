/*
 * Holds the card grids of a table: one deck grid and one hand grid per seat, indexed by the same
 * local position used in AddToCardContainerGrid. Methods forward to UICasinoGrid to add cards,
 * reposition, sort or clear them, and subclasses supply RepaintCard and the cleanup done when a
 * player leaves. Some index-taking methods return early on a negative index, while
 * SetCardContainerIsRotate and GetCardContainer index directly.
 */
using DG.Tweening;
using Sfs2X.Util;
using System.Collections.Generic;
using UnityEngine;

namespace Casino
{
    public abstract class CasinoCardController : MonoBehaviour {
        // Card Component
        [SerializeField] protected UICasinoGrid deckContainerScript;
        [SerializeField] protected UICasinoGrid[] cardContainerScripts;
        [SerializeField] protected GameObject cardPrefab;

        protected abstract GameScene GameScene { get; }

        public abstract void RepaintCard(string debug);
        public abstract void RemoveCardOnLeaveRoom(int position);

        public float GetMoveCardTime() {
            // moveTime is static on UICasinoGrid, so every grid shares this one value.
            return UICasinoGrid.moveTime;
        }

        public void RepositionAllHoldCard() {
            for(int i = 0; i < cardContainerScripts.Length; i++) {
                cardContainerScripts[i].Reposition();
            }
        }

        public void SetDeckActive(bool isActive) {
            deckContainerScript.SetActive(isActive);
        }

        public Vector3 GetDeckPosition() {
            return deckContainerScript.transform.position;
        }

        public void ForceRepositionDeck() {
            deckContainerScript.ForceReposition();
        }

        public void ForceRepositionCardContainer(int index) {
            if(index < 0) {
                return;
            }
            cardContainerScripts[index].ForceReposition();
        }

        public void SetCardContainerIsRotate(int index, bool isRotate) {
            // No negative guard, unlike the sorting and reposition methods; index must be a valid
            // seat.
            cardContainerScripts[index].isRotate = isRotate;
        }

        public void SetCardContainerSorting(int index, UIGrid.Sorting sorting) {
            if(index < 0) {
                return;
            }
            // Only sets the grid's sorting field; nothing is repositioned here.
            cardContainerScripts[index].sorting = sorting;
        }

        public void RepositionCardContainer(int index) {
            if(index < 0) {
                return;
            }
            cardContainerScripts[index].Reposition();
        }

        public UICasinoGrid GetCardContainer(int index) {
            return cardContainerScripts[index];
        }

        public void AddToCardContainerGrid(int localPosition, CasinoCard card) {
            if(localPosition < 0) {
                return;
            }
            cardContainerScripts[localPosition].AddToGrid(card.gameObject);
        }

        public void AddToDeckContainerGrid(CasinoCard card) {
            // Deck cards are parented with AddChild rather than AddToGrid, the call the seat grids
            // use.
            deckContainerScript.AddChild(card.gameObject.transform);
        }

        public List<CasinoCard> GetDeckCardList() {
            return deckContainerScript.GetCardList();
        }

        public int GetDeckCardCount() {
            // Counts through a fresh GetCardList call each time.
            return deckContainerScript.GetCardList().Count;
        }

        public void RemoveAllCard() {
            // Clears every seat grid first, then the deck.
            for(int i = 0; i < cardContainerScripts.Length; i++) {
                cardContainerScripts[i].RemoveAllChild();
            }
            deckContainerScript.RemoveAllChild();
        }
    }
}
