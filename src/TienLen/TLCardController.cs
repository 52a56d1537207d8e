/*
 * Keeps the TienLen card grids in step with the room: a deck, per-seat hand grids where index 0 is
 * the local player, and two history grids for the latest and the previous play. Taps edit
 * CardSelected, may extend it with a suggestion, and enable Play when the selection beats
 * EvalueResult, the evaluated latest play. RepaintCard rebuilds the table from room properties:
 * every card returns to the deck, and hands and history are then drawn from it again. Each play
 * moves history1 into history2, and the old history2 back into the deck.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Casino;
using Sfs2X.Entities;

namespace TienLen
{
public class TLCardController : Casino.CasinoCardController 
{
    private GameScene _tlGameScene;
    
     /// <summary>
     /// Cached lazily, as in the other TienLen controllers; a missing TLGameScene is looked up
     /// again on each access.
     /// </summary>
     override protected GameScene GameScene {
        get {
            if (_tlGameScene == null)
            {
                _tlGameScene = GetComponent<TLGameScene>();
            }
            return _tlGameScene;
        }
    }

    /// <summary>
    /// Holds the latest play, whose evaluation is what a new selection has to beat.
    /// </summary>
    [SerializeField]
    private UITLGrid history1CardScript;
    /// <summary>
    /// Holds the play before the latest; PlayCards empties it into the deck on the next play.
    /// </summary>
    [SerializeField]
    private UITLGrid history2CardScript;

    /// <summary>
    /// Null means there is no play to beat, and CheckValid then accepts any valid hand.
    /// </summary>
    private TLEvalueResult _evalueResult;
    /// <summary>
    /// Insertion order is kept, and GetSelectedCard builds the outgoing card string in this order.
    /// </summary>
    private List<TLCard> _cardSelected = new List<TLCard>();
    
        
        public TLEvalueResult EvalueResult {
		    get { return _evalueResult; }
	        set { _evalueResult = value; }
	    }
	    

	    public List<TLCard> CardSelected {
		    get { return _cardSelected; }
	        set { _cardSelected = value; }
	    }
	    
    //--------------------------------------
    public void Init52Card()
    {
        for(int i = 0; i < 52; i ++) {
            // Each card gets OnPressCard as its tap handler.
            deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
        }
    }

    public List<TLCard> GetCardList(int index) 
    {
        return ((UITLGrid)cardContainerScripts[index]).GetCardList();
    }
    
    public GameObject GetBackCardFromDeck() {
        // The first deck card is reused face down; a new back card is made only when the deck has
        // none.
        GameObject card = deckContainerScript.GetCard(0);
        if (card == null) {
            card = deckContainerScript.AddBackCard(cardPrefab, OnPressCard);
        } else {
            card.GetComponent<TLCard>().FlipBack();
        }
        return card;
    }
    
    public GameObject GetBackCardFromDeck(UICasinoGrid containerScript) {
        GameObject card = containerScript.GetCard(0);
        if (card == null) {
            card = containerScript.AddBackCard(cardPrefab, OnPressCard);
        } else {
            card.GetComponent<TLCard>().FlipBack();
        }
        return card;
    }

    public void PlayCards (List<TLCard> cardList) 
    {
        // The order matters: history2 is emptied before history1 moves into it, so only the two
        // latest plays stay on the table.
        history2CardScript.MoveToOtherGrid(deckContainerScript);
        deckContainerScript.Reposition();
        history1CardScript.MoveToOtherGrid(history2CardScript);
        for (int i=0; i<cardList.Count; i++) {
            history1CardScript.AddToGrid(cardList[i]);
        }

        history1CardScript.Reposition();
        history2CardScript.Reposition();
    }
    
    public void PlayCards(int posiotionIndex, string selectedCard)
    {
        if(posiotionIndex == 0)
        {
            // The local hand holds face-up cards, so the played cards are looked up by the
            // dash-joined codes that GetSelectedCard builds.
            List<TLCard> cardList = ((UITLGrid)cardContainerScripts[0]).GetCardList (selectedCard);
            PlayCards(cardList);
        }
        else
        {
            // Other seats hold only back cards, so the same code string goes through
            // GetCardListFromBackCard instead.
            List<TLCard> cardList = ((UITLGrid)cardContainerScripts[posiotionIndex]).GetCardListFromBackCard(selectedCard);
            PlayCards(cardList);
        }
    }
    
    public void OnPressCard(CasinoCard casinoCard, bool isPressed)
    {
        // Only a press changes anything; a release is ignored.
        TLCard card = (TLCard)casinoCard;
        if(isPressed){
            bool selected = card.ToggleSelect();
            if(selected){
                CardSelected.Add(card);
            }else{
                CardSelected.Remove(card);
            }
            
            // check logic
            bool canPlay = false;
            bool suggestionOn = VPConfigUtils.TURN_ON_SUGGESTION == 1;
            // A suggestion is tried only for the first card of a selection, with suggestions on in
            // the config and a play on the table to beat.
            if(selected && suggestionOn && CardSelected.Count == 1 && EvalueResult != null){
                // get suggestion
                 List<TLCard> suggestionCardList = TLSuggestionCard.getCardList(GetCardList(0), card, EvalueResult);
                if(suggestionCardList.Count > 0)
                {
                    foreach(TLCard c in suggestionCardList)
                    {
                        // The tapped card is matched by rank and suit and skipped, as it is
                        // already selected and listed.
                        if(card.RankCode == c.RankCode && card.SuitCode == c.SuitCode)
                        {
                            continue;
                        }

                        // ignore zero click change selected
                        if(!c.isSelected)
                        {
                            c.ToggleSelect();
                        }
                        CardSelected.Add(c);
                    }
                }
                else
                {
                    Debug.Log("not found suggestion cards");
                }
                
            }
            
            // Play is enabled only if the selection, suggested or not, beats the last play.
            if(!canPlay){
                 // CheckValid sorts CardSelected in place through getEvalueCard, so after this the
                 // list is in TLCardCompare order.
                 canPlay = TLHandEvaluator.CheckValid(CardSelected, _evalueResult);
            }
            
            // While the scene's lock flag is set, the buttons are left as they are; otherwise Pass
            // keeps its current enabled state.
            if(!((TLGameScene)GameScene).lockPlayFlag){
                 ((TLGameScene)GameScene).EnablePlayPassAction(canPlay, ((TLGameScene)GameScene).passUIButton.isEnabled);
            }
        }
    }
    
    
    // CLEAR SELECT
    public void ClearCardSelected ()
    {
        foreach(TLCard c in CardSelected)
        {
            // Only cards still raised are toggled, so every card in the list ends up lowered.
            if(c.isSelected)
		    {
		        c.ToggleSelect();
		    }
        }
        CardSelected.Clear();
    }
    
    public bool ResetPressedCards()
    {
        // A valid selection is kept and Play is re-enabled, returning false; any other selection
        // is cleared, returning true.
        bool foundValid = TLHandEvaluator.CheckValid(CardSelected, _evalueResult);
        if(foundValid)
        {
            ((TLGameScene)GameScene).EnablePlayPassAction(foundValid, ((TLGameScene)GameScene).passUIButton.isEnabled);
            return false;
        } 
        ClearCardSelected();
        return true;
    }
    
    public void ResetDeckCards ()
    {
        List<TLCard> cardList = ((UITLGrid)deckContainerScript).GetCardList();
        int i = 1;
        foreach(TLCard card in cardList) 
        {
            card.FlipBack();
            // Depths run 1, 2, 3 and so on in list order.
            card.SetDepth(i ++);
        }
    }
    
    public void MoveHistoryCardToDeck()
    {
        history1CardScript.MoveToOtherGrid(deckContainerScript);
        history2CardScript.MoveToOtherGrid(deckContainerScript);
        deckContainerScript.Reposition();
    }
    
    public void MoveHoldCardToDeck ()
    {
        Debug.Log("MoveHoldCardToDeck");
        // Every seat grid, the local hand included, is emptied into the deck.
        foreach(UICasinoGrid g in cardContainerScripts) {
            g.MoveToOtherGrid(deckContainerScript);
        }
    }
    
    public void MoveHoldCardToDeck (int localPosition)
    {
        Debug.Log("MoveHoldCardToDeck  localPosition:"+localPosition);
        // A negative seat, such as -1 for a viewer, is ignored.
        if(localPosition >=0 ) cardContainerScripts[localPosition].MoveToOtherGrid(deckContainerScript);
    }
    
    public void RepaintMeHoldCard ()
    {
        string property = TLUserUtils.GetListCardProperty(SmartFoxConnection.Connection.MySelf);
        // The property holds dash-separated card codes; a null or empty one leaves the local hand
        // empty.
        if(!String.IsNullOrEmpty(property))
        {
             string[] pickedCards = property.Split('-');
             for(int i=0; i<pickedCards.Length; i++) 
             {
                TLCard card = GetBackCardFromDeck().GetComponent<TLCard>();
                card.SetCard(pickedCards[i]);
                card.SetDepth(i);
                // Each card is drawn from the deck, given its face and a depth equal to its index,
                // and then put into the local hand.
                cardContainerScripts[0].AddAsparent(card);
             }
        }
    }

    public void RepaintHistoryCard()
    {
        Debug.Log("RepaintHistoryCard");
        // History 0 fills history1 with depths starting at 10, and history 1 fills history2 with
        // depths starting at 0.
        string[] cardArray = TLRoomUtils.GetHistoryCard(0);
        if(cardArray != null)
        {
            for(int i=0; i<cardArray.Length; i++) 
            {
                TLCard card = GetBackCardFromDeck().GetComponent<TLCard>();
                card.SetCard(cardArray[i]);
                card.SetDepth(10+i);
                card.Move(history1CardScript);
            }
            history1CardScript.ForceReposition();
            // The last play is re-evaluated only when history 0 exists; otherwise EvalueResult
            // keeps its earlier value.
            EvalueResult = TLHandEvaluator.getEvalueCard(history1CardScript.GetCardList());
        }
        cardArray = TLRoomUtils.GetHistoryCard(1);
        if(cardArray != null)
        {
            for(int i=0; i<cardArray.Length; i++) 
            {
                TLCard card = GetBackCardFromDeck().GetComponent<TLCard>();
                card.SetCard(cardArray[i]);
                card.SetDepth(i);
                card.Move(history2CardScript);
            }
            history2CardScript.ForceReposition();
        }
    }
    
    public void RepaintOtherHoldCard() 
    {
        List<User> userList = RoomUtils.GetUserList();
        if(userList != null)
        {
            int seat = 0;
            int cardCount = 0;
            for (int i=0; i<userList.Count; i++) 
            {        
                 if(!userList[i].IsItMe)
                {
                    // Seat -1 still runs the loop but adds no cards, so viewers get no hand.
                    seat = TLUserUtils.GetLocalPosition(userList[i]);
                    cardCount = Casino.CasinoUserUtils.GetCardCount(userList[i]);
                    for (int j=0; j<cardCount; j++) 
                    {        
                        if(seat > -1) cardContainerScripts[seat].AddToGrid(GetBackCardFromDeck());
                    }
                }
            }
            // Repositions grids 0 to 3, so at least four seat grids must exist.
            for (int i=0; i<4; i++) 
            {        
                cardContainerScripts[i].ForceReposition();
            }
        }
    }
    
    public override void RepaintCard(string debug) 
    {
        // All cards go back to the deck first, so the redraws below take from a full deck.
        MoveHoldCardToDeck();  
        MoveHistoryCardToDeck();
        RepaintMeHoldCard();
        // reset selected
        CardSelected.Clear();
        RepaintOtherHoldCard();
        SetDeckActive (false);
         // DRAG HISTORY----------------
        RepaintHistoryCard();
    }
    
    
    public string GetSelectedCard()
    {
        // The selection is copied, cleared and re-added with each card once, keeping first order,
        // since suggestions can add a card twice.
        TLCard[] selection = new TLCard[CardSelected.Count];
        CardSelected.CopyTo(selection);
        CardSelected.Clear();
        
        for(int i=0; i < selection.Length; i++) 
        {
            if(!CardSelected.Contains(selection[i]))
            {
                CardSelected.Add(selection[i]);
            }
        }
        
        string selectedCard = string.Empty;
        // Codes are joined with '-', so two cards give "X-Y" and an empty selection gives an empty
        // string.
        for (int i = 0; i < CardSelected.Count; i ++) {
            if (i > 0) {
                selectedCard += "-";
            }
            selectedCard += CardSelected[i].GetRankSuit();
        }
        return selectedCard;
    }
    
    public void AddSelectToHistory()
    {
        // The cards go into history1 without shifting the older history down and without a
        // reposition.
        for (int i=0; i<CardSelected.Count; i++) 
        {
            history1CardScript.AddToGrid(CardSelected[i]);
        }
        
    }
    
    public void ForceRepositionHistory1Card ()
    {
        history1CardScript.ForceReposition();
    }
    
    public void ForceRepositionHistory2Card ()
    {
        history2CardScript.ForceReposition();
    }

    public override void RemoveCardOnLeaveRoom (int position) 
    {
        MoveHoldCardToDeck(position);
    }
    
    // CHECK AI
    public bool HasCards (string[] deckArray)
	{
	     return history1CardScript.CheckCard(deckArray);
	}

    public bool SuggestCards()
    {        
        // Asks TLBotUtils for a play from the whole local hand against the last play.
        List<TLCard> suggestCardList = TLBotUtils.getCardList(GetCardList(0), EvalueResult);
        Debug.Log("suggestCardList : "+suggestCardList.Count);
       if(suggestCardList != null && suggestCardList.Count > 0){ 
            // A found suggestion replaces the current selection; when none is found the selection
            // is left as it was and false is returned.
            ClearCardSelected();
            foreach(TLCard c in suggestCardList)
            {
                if(!c.isSelected)
		        {
		            c.ToggleSelect();
		        }
	            CardSelected.Add(c);
            }
            return true;
        }else{
            return false;
        }
    }

    public bool BotSuggestCards()
    {        
        // Does the same as SuggestCards.
        List<TLCard> suggestCardList = TLBotUtils.getCardList(GetCardList(0), EvalueResult);
        Debug.Log("suggestCardList : "+suggestCardList.Count);
       if(suggestCardList != null && suggestCardList.Count > 0){ 
            ClearCardSelected();
            foreach(TLCard c in suggestCardList)
            {
                if(!c.isSelected)
		        {
		            c.ToggleSelect();
		        }
	            CardSelected.Add(c);
            }
            return true;
        }else{
            return false;
        }
    }
}
}
