/*
 * Manages where cards sit on the table for this game: a deck grid, one hand grid per seat, and two
 * history grids that hold the latest play and the play before it. Cards are reused. They are taken
 * from the deck grid, and a new back card is added only when the deck is empty. Repaints and game
 * start or end move cards back to the deck. Pressing a card updates CardSelected and may
 * auto-select suggested cards. SAMHandEvaluator then checks the selection against EvalueResult,
 * and the result turns the play button on or off through SAMGameScene. CardSelected has to be
 * assigned first (SAMGameScene.InitScene does this), because every method here uses it without a
 * null check.
 */
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;
using UnityEngine;
using System;
using Sfs2X.Entities.Data;

namespace Sam {
    public class SAMCardController : Casino.CasinoCardController {
        /// <summary>
        /// Cache for the GameScene getter so the component lookup runs once.
        /// </summary>
        private GameScene _samGameScene;
        /// <summary>
        /// Grid for the latest play; PlayCards moves its cards into history2CardScript before new
        /// cards are added.
        /// </summary>
        [SerializeField]
        private UISAMGrid history1CardScript;
        /// <summary>
        /// Grid for the play before the latest; when a newer play arrives, its cards go back to the
        /// deck.
        /// </summary>
        [SerializeField]
        private UISAMGrid history2CardScript;

        /// <summary>
        /// Evaluation of the latest play on the table, which a new selection is checked against.
        /// SAMGameScene sets it to null at game start, and suggestions are skipped while it is
        /// null.
        /// </summary>
        private SAMEvalueResult _evalueResult;
        /// <summary>
        /// Cards the local player has picked. The suggestion path can add a card twice, and
        /// GetSelectedCard removes such duplicates before sending.
        /// </summary>
        private List<SAMCard> _cardSelected;

        /// <summary>
        /// Fetches SAMGameScene from the same GameObject on first use and caches it.
        /// </summary>
        protected override GameScene GameScene {
            get {
                if (_samGameScene == null) {
                    _samGameScene = GetComponent<SAMGameScene>();
                }
                return _samGameScene;
            }
        }

        public SAMEvalueResult EvalueResult {
            get { return _evalueResult; }
            set { _evalueResult = value; }
        }

        public List<SAMCard> CardSelected {
            get { return _cardSelected; }
            set { _cardSelected = value; }
        }

        /// <summary>
        /// Fills the deck grid with 52 face-down cards, one per card of a standard deck, and each
        /// card reports presses to OnPressCard.
        /// </summary>
        public void Init52Card() {
            for (int i = 0; i < 52; i++) {
                deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
            }
        }

        /// <summary>
        /// Index 0 is the local player's own hand; the other indexes are seats of other players.
        /// </summary>
        public List<SAMCard> GetCardList(int index) {
            return ((UISAMGrid) cardContainerScripts[index]).GetCardList();
        }

        /// <summary>
        /// Returns the deck's first card turned face down. If the deck is empty, it adds a new back
        /// card, so the result is never null; for example, dealing 13 cards from a deck of 10
        /// creates 3 new cards.
        /// </summary>
        public GameObject GetBackCardFromDeck() {
            GameObject backCard = deckContainerScript.GetCard(0);

            if (backCard == null) {
                backCard = deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
            }
            else {
                SAMCard card = backCard.GetComponent<SAMCard>();
                card.FlipBack();
            }
            return backCard;
        }


        /// <summary>
        /// Same steps as the parameterless overload, but it draws from the given grid instead of
        /// the deck.
        /// </summary>
        public GameObject GetBackCardFromDeck(UICasinoGrid containerScript) {
            GameObject backCard = containerScript.GetCard(0);

            if (backCard == null) {
                backCard = containerScript.AddBackCard(cardPrefab, OnPressCard);
            }
            else {
                SAMCard card = backCard.GetComponent<SAMCard>();
                card.FlipBack();
            }
            return backCard;
        }

        /// <summary>
        /// Shifts the history by one play. The second history goes to the deck, the first history
        /// moves into the second, and the new cards go into the first. Emptying the second history
        /// first keeps the older play from being sent to the deck together with it.
        /// </summary>
        public void PlayCards(List<SAMCard> cardList) {
            history2CardScript.MoveToOtherGrid(deckContainerScript);
            deckContainerScript.Reposition();
            history1CardScript.MoveToOtherGrid(history2CardScript);
            for (int i = 0; i < cardList.Count; i++) {
                history1CardScript.AddToGrid(cardList[i]);
            }
            history1CardScript.Reposition();
            history2CardScript.Reposition();
        }

        /// <summary>
        /// Seat 0 holds real cards, so those cards are matched by their rank-suit codes. Other
        /// seats hold face-down cards, so the first N of them are given the codes from the string
        /// in order. For "3s-4s-5s" from seat 2, the first three cards of that seat become those
        /// three cards.
        /// </summary>
        public void PlayCards(int posiotionIndex, string selectedCard) {
            if (posiotionIndex == 0) {
                List<SAMCard> playedCards = ((UISAMGrid) cardContainerScripts[0]).GetCardList(selectedCard);
                PlayCards(playedCards);
            }
            else {
                List<SAMCard> playedCards = ((UISAMGrid) cardContainerScripts[posiotionIndex]).GetCardListFromBackCard(selectedCard);
                PlayCards(playedCards);

            }

        }


        /// <summary>
        /// Acts only on press (isPressed true); a release does nothing.
        /// </summary>
        public void OnPressCard(CasinoCard casinoCard, bool isPressed) {
            SAMCard pressedCard = (SAMCard) casinoCard;
            if (isPressed) {
                bool selected = pressedCard.ToggleSelect();

                if (selected) {
                    CardSelected.Add(pressedCard);
                }
                else {
                    CardSelected.Remove(pressedCard);
                }

                // Draw suggestion cards if possible
                bool found = false;
                // Suggestions run only when the config flag equals exactly 1.
                bool isEnableSuggestionCard = VPConfigUtils.TURN_ON_SUGGESTION == 1;
                // Suggestions run only on the first card picked and only while a previous play is
                // on the table. Deselecting a card never triggers them.
                if (selected && isEnableSuggestionCard && CardSelected.Count == 1 && EvalueResult != null) {
                    List<SAMCard> suggestiveCards = SAMSuggestionCard.getCardList(GetCardList(0), pressedCard, EvalueResult);
                    if (suggestiveCards.Count > 0) {
                        foreach (SAMCard aCard in suggestiveCards) {
                            // The pressed card is skipped by rank and suit, because it is already
                            // selected. Every other suggested card is turned on and appended, even
                            // if it is already in the list.
                            if (pressedCard.RankCode == aCard.RankCode && pressedCard.SuitCode == aCard.SuitCode) {
                            }
                            else {
                                if (!aCard.isSelected) {
                                    aCard.ToggleSelect();
                                }
                                CardSelected.Add(aCard);
                            }
                        }
                    }
                    else {
                        Debug.Log("not found suggestion cards");
                    }
                }

                // The selection, suggested or not, is checked against the previous result, with
                // the unselected rest of the hand passed in as well. Cards are matched by rank
                // and suit, not by reference.
                if (!found) {

                    List<SAMCard> remainCard = new List<SAMCard>();
                    foreach (SAMCard handCard in GetCardList(0)) {
                        Boolean find = false;
                        foreach (SAMCard cardSelected in CardSelected) {
                            if (cardSelected.RankCode == handCard.RankCode && cardSelected.SuitCode == handCard.SuitCode) {
                                find = true;
                                break;
                            }
                        }
                        if (!find) {
                            remainCard.Add(handCard);
                        }
                    }
                    found = SAMHandEvaluator.CheckValid(CardSelected, _evalueResult, remainCard);
                }

                // After a play or pass has set lockPlayFlag, further presses still change the
                // selection but leave the buttons alone. The pass button keeps its current enabled
                // state.
                if (!((SAMGameScene) GameScene).lockPlayFlag) {
                    ((SAMGameScene) GameScene).EnablePlayPassAction(found, ((SAMGameScene) GameScene).passUIButton.isEnabled);
                }
            }
        }

        /// <summary>
        /// Turns off the selected look on each card before emptying the list; clearing the list
        /// alone would leave cards raised.
        /// </summary>
        public void ClearCardSelected() {
            foreach (SAMCard aCard in CardSelected) {
                if (aCard.isSelected) {
                    aCard.ToggleSelect();
                }
            }
            CardSelected.Clear();
        }

        /// <summary>
        /// Renumbers depths from 1 in deck order after every card has been reset.
        /// </summary>
        public void ResetDeckCards() {
            List<SAMCard> cards = ((UISAMGrid) deckContainerScript).GetCardList();
            int i = 1;
            foreach (SAMCard card in cards) {
                card.ResetCard();
                card.SetDepth(i++);
            }
        }

        /// <summary>
        /// Empties both history grids into the deck, then lays the deck out once.
        /// </summary>
        public void MoveHistoryCardToDeck() {
            history1CardScript.MoveToOtherGrid(deckContainerScript);
            history2CardScript.MoveToOtherGrid(deckContainerScript);
            deckContainerScript.Reposition();
        }


        /// <summary>
        /// Moves the cards of every hand grid, including the local player's, back to the deck.
        /// </summary>
        public void MoveHoldCardToDeck() {
            Debug.Log("MoveHoldCardToDeck");
            foreach (UICasinoGrid container in cardContainerScripts) {
                container.MoveToOtherGrid(deckContainerScript);
            }
        }

        /// <summary>
        /// A negative position means the user has no seat on screen, so nothing moves.
        /// </summary>
        public void MoveHoldCardToDeck(int localPosition) {
            Debug.Log("MoveHoldCardToDeck  localPosition:" + localPosition);
            if (localPosition >= 0) {
                cardContainerScripts[localPosition].MoveToOtherGrid(deckContainerScript);
            }
        }

        /// <summary>
        /// Rebuilds the local hand from the user's card property, which holds '-'-joined codes.
        /// "3s-4h" gives two cards at depths 0 and 1. An empty or null property leaves the hand
        /// empty.
        /// </summary>
        public void RepaintMeHoldCard() {

            string holdCard = SAMUserUtils.GetListCardProperty(SmartFoxConnection.Connection.MySelf);
            if (!string.IsNullOrEmpty(holdCard)) {
                string[] cardList = holdCard.Split(new char[] {
                '-'
            });
                for (int i = 0; i < cardList.Length; i++) {
                    SAMCard card = GetBackCardFromDeck().GetComponent<SAMCard>();
                    card.SetCard(cardList[i]);
                    card.SetDepth(i);
                    cardContainerScripts[0].AddAsparent(card);
                }
            }
        }

        /// <summary>
        /// Index 0 is the latest play. Its cards go to history1 at depths from 10 up, and
        /// EvalueResult is recomputed from them, so a repaint restores the bar the next selection
        /// must beat. Index 1 is the play before, and it goes to history2 at depths from 0.
        /// </summary>
        public void RepaintHistoryCard() {
            Debug.Log("RepaintHistoryCard");
            string[] historyCard = SAMRoomUtils.GetHistoryCard(0);
            if (historyCard != null) {
                for (int i = 0; i < historyCard.Length; i++) {
                    SAMCard card = GetBackCardFromDeck().GetComponent<SAMCard>();
                    card.SetCard(historyCard[i]);
                    card.SetDepth(10 + i);
                    card.Move(history1CardScript);
                }
                history1CardScript.ForceReposition();
                EvalueResult = SAMHandEvaluator.getEvalueCard(history1CardScript.GetCardList());
            }
            historyCard = SAMRoomUtils.GetHistoryCard(1);

            if (historyCard != null) {
                for (int i = 0; i < historyCard.Length; i++) {
                    SAMCard card = GetBackCardFromDeck().GetComponent<SAMCard>();
                    card.SetCard(historyCard[i]);
                    card.SetDepth(i);
                    card.Move(history2CardScript);
                }
                history2CardScript.ForceReposition();
            }
        }

        /// <summary>
        /// Gives each other user as many face-down cards as their card count. After that it lays
        /// out all four seat grids, which match TotalSeat in SAMGameScene.
        /// </summary>
        public void RepaintOtherHoldCard() {
            List<User> userList = RoomUtils.GetUserList();
            if (userList != null) {
                int localPosition = 0;
                int cardCount = 0;
                for (int i = 0; i < userList.Count; i++) {
                    if (!(userList[i]).IsItMe) {
                        localPosition = SAMUserUtils.GetLocalPosition(userList[i]);
                        cardCount = SAMUserUtils.GetCardCount(userList[i]);

                        for (int k = 0; k < cardCount; k++) {
                            if (localPosition > -1) {
                                cardContainerScripts[localPosition].AddToGrid(GetBackCardFromDeck());
                            }

                        }
                    }
                }
                for (int m = 0; m < 4; m++) {
                    cardContainerScripts[m].ForceReposition();

                }
            }
        }

        /// <summary>
        /// Order matters. All cards return to the deck first because each later step draws from it.
        /// History is rebuilt last, which also sets EvalueResult from the server's history.
        /// </summary>
        public override void RepaintCard(string debug) {
            MoveHoldCardToDeck();
            MoveHistoryCardToDeck();
            RepaintMeHoldCard();
            CardSelected.Clear();
            RepaintOtherHoldCard();
            SetDeckActive(false);
            RepaintHistoryCard();
        }

        /// <summary>
        /// Removes duplicates from the selection (a card can be added twice through the suggestion
        /// path), sorts it, and joins rank-suit codes with '-', for example "3s-3h". This reorders
        /// CardSelected in place.
        /// </summary>
        public string GetSelectedCard() {
            SAMCard[] cardArray = new SAMCard[CardSelected.Count];
            CardSelected.CopyTo(cardArray);
            CardSelected.Clear();
            for (int i = 0; i < cardArray.Length; i++) {
                if (!CardSelected.Contains(cardArray[i])) {
                    CardSelected.Add(cardArray[i]);
                }
            }
            CardSelected.Sort((x, y) => x.CompareTo(y));
            string rankSuit = string.Empty;
            for (int i = 0; i < CardSelected.Count; i++) {
                if (i > 0) {
                    rankSuit = rankSuit + "-";
                }
                rankSuit = rankSuit + CardSelected[i].GetRankSuit();
            }
            return rankSuit;
        }


        /// <summary>
        /// Adds the selected cards to history1. It needs CardSelected to still hold the played
        /// cards, which is why SAMGameScene calls it before clearing the selection.
        /// </summary>
        public void AddSelectToHistory() {
            for (int i = 0; i < CardSelected.Count; i++) {
                history1CardScript.AddToGrid(CardSelected[i]);
            }
        }

        /// <summary>
        /// Lays out history1 immediately, without waiting for a normal reposition.
        /// </summary>
        public void ForceRepositionHistory1Card() {
            history1CardScript.ForceReposition();
        }

        public void ForceRepositionHistory2Card() {
            history2CardScript.ForceReposition();
        }

        public override void RemoveCardOnLeaveRoom(int position) {
            MoveHoldCardToDeck(position);
        }

        /// <summary>
        /// Checks the given codes against the cards in the latest-play grid only.
        /// </summary>
        public bool HasCards(string[] deckArray) {
            return history1CardScript.CheckCard(deckArray);
        }

        /// <summary>
        /// Replaces the current selection with the cards SAMBotUtils picks against EvalueResult.
        /// When no cards are picked it returns false and leaves the selection as it was.
        /// </summary>
        public bool SuggestCards() {
            List<SAMCard> suggestCardList = SAMBotUtils.getCardList(GetCardList(0), EvalueResult);
            Debug.Log("suggestCardList : " + suggestCardList.Count);
            if (suggestCardList != null && suggestCardList.Count > 0) {
                ClearCardSelected();
                foreach (SAMCard card in suggestCardList) {
                    if (!card.isSelected) {
                        card.ToggleSelect();
                    }
                    CardSelected.Add(card);
                }
                return true;
            }
            else {
                return false;
            }
        }


        /// <summary>
        /// Runs the same steps as SuggestCards and gives the same results.
        /// </summary>
        public bool BotSuggestCards() {
            List<SAMCard> suggestCardList = SAMBotUtils.getCardList(GetCardList(0), EvalueResult);
            Debug.Log("suggestCardList : " + suggestCardList.Count);
            if (suggestCardList != null && suggestCardList.Count > 0) {
                ClearCardSelected();
                foreach (SAMCard card in suggestCardList) {
                    if (!card.isSelected) {
                        card.ToggleSelect();
                    }
                    CardSelected.Add(card);
                }
                return true;
            }
            else {
                return false;
            }
        }


        /// <summary>
        /// Note the inverted result: true means the selection did not beat the last play and was
        /// cleared. False means the selection is valid, is kept, and the play button is enabled.
        /// Matching is by rank and suit, as in OnPressCard.
        /// </summary>
        public bool ResetPressedCards() {
            List<SAMCard> remainCard = new List<SAMCard>();
            foreach (SAMCard handCard in GetCardList(0)) {
                Boolean find = false;
                foreach (SAMCard cardSelected in CardSelected) {
                    if (cardSelected.RankCode == handCard.RankCode && cardSelected.SuitCode == handCard.SuitCode) {
                        find = true;
                        break;
                    }
                }
                if (!find) {
                    remainCard.Add(handCard);
                }
            }
            bool validSelect = SAMHandEvaluator.CheckValid(CardSelected, _evalueResult, remainCard);
            if (validSelect) {
                ((SAMGameScene) GameScene).EnablePlayPassAction(validSelect, ((SAMGameScene) GameScene).passUIButton.isEnabled);
                return false;
            }
            else {
                ClearCardSelected();
                return true;
            }
        }
    }
}
