using UnityEngine;
using System.Collections.Generic;
using SouthernPoker;

/// <summary>
/// Base of the offline table: deals or restores hands, tracks who is on turn, and enables the
/// action buttons.
/// </summary>
public class OfflineBaseTable : MonoBehaviour {

	protected const int MAX_SCORE = 4;

	[SerializeField] protected UIButton passButton;
	[SerializeField] protected UIButton playButton;
	[SerializeField] protected OfflinePlayer[] activePlayer;
	[SerializeField] protected UILabel gameOverLabel;
	[SerializeField] protected UIButton finishButton;
	[SerializeField] protected GameObject scoreBoard;
		
	public GameObject potObject;
	public OfflineBaseCard CardPref;
	
	protected UIGrid potUIGrid;
	[SerializeField] protected UIGrid potTempUIGrid;
	
	protected OfflineDeck deck;
	
	protected OfflineEvalueResult evalueResult;
	protected int actorPosition;
	protected OfflinePlayer actor;
	
	protected bool isNextTurn;
	
	protected List<OfflinePlayer> hasTurnPlayers = new List<OfflinePlayer>();
	[SerializeField] private bool playerIsTheFirst;
	protected OfflinePlayer hasFocusPlayer;
	protected int totalActives;
	protected List<OfflinePlayer> listWinner = new List<OfflinePlayer>();
	
	protected List<OfflineCard> cardToPlayList = new List<OfflineCard>();
	
	/// <summary>
	/// Adds the card and, if this player is the named first winner, makes them the actor at seat j.
	/// </summary>
	private void addCardCheckFirst(OfflineCard card, OfflinePlayer player, OfflinePlayer firstWin, int j){
		player.AddCard(card);
		if(firstWin != null && firstWin.name.Equals(player.name)) {
			actor = player;
			actorPosition = j;
		}
	}
	
	/// <summary>
	/// Restores seats, actor and focus player from cache; it falls back to a new deal if no players
	/// were cached.
	/// </summary>
	private bool initPlayerAndCardFromCache(OfflinePlayer firstWin)
	{
		List<OfflinePlayer> actives = CacheUtils.getPlayer(activePlayer, deck);
			string actorName = CacheUtils.getActorName();
			string hasFocusPlayerName = CacheUtils.getHasFocusPlayerName();
			actorPosition = CacheUtils.getActorPosition();
			evalueResult = CacheUtils.getEvalueResult();
			
			if(actives.Count <= 0)
			{
				initPlayerAndCardNewGame(firstWin);
				return false;
			}

			for (int i = 0; i < actives.Count; i++)
			{
				OfflinePlayer player = actives[i];
				player.enablePassIcon(false);
				
				// Only players who still hold cards take turns; a human with an empty hand gets
				// the finish button.
				if(player.getCardList().Count > 0)
				{
					hasTurnPlayers.Add(player);
				}
				else if(!player.isBot)
				{
					finishButton.gameObject.SetActive(true);
				}
				
				if(player.getNickName().Equals(actorName))
				{
					actor = player;
				}
				
				if(player.getNickName().Equals(hasFocusPlayerName))
				{
					hasFocusPlayer = player;
				}
				player.lockCards(true);
			}
			totalActives = actives.Count;
			
			// Seats missing from the cached actives have already gone out, so they count as
			// winners, in the order the save keeps.
			if( totalActives < activePlayer.Length ) {
				
				for( int count=0; count<activePlayer.Length; count++ ) {
					if( !actives.Contains( activePlayer[count] ) ) {
						listWinner.Add( activePlayer [count] );
					}
				}
				List<string> order = CacheUtils.getWinners();
				listWinner.Sort( (a, b) => order.IndexOf( a.name ) - order.IndexOf( b.name ) );
				
				if( listWinner.Count > 0 ) {
					Debug.Log( "----------------------da co : " + listWinner.Count + " thang--------------" );
				}
			}
			return true;
	}
	
	protected bool initPlayerAndCardCache(OfflinePlayer firstWin)
	{
		if(SPConstant.RESUME)
		{
			return	initPlayerAndCardFromCache(firstWin);
		}

		initPlayerAndCardNewGame(firstWin);
		return false;
	}
	
	private void initPlayerAndCardNewGame(OfflinePlayer firstWin)
	{
		// With four seats each player gets 13 cards; 52 split by the seat count leaves any
		// remainder in the deck.
		int baseNoOfCards = OfflineDeck.NO_OF_CARDS / activePlayer.Length;
			// Fixed-card mode is turned off when no fixed hand lists hold any cards.
			if(SPConstant.cardList1.Count == 0 && SPConstant.cardList2.Count == 0 && SPConstant.cardList3.Count == 0 && SPConstant.cardList4.Count == 0)
				SPConstant.useFixCards = false;
			List<OfflineCard> cardList1 = new List<OfflineCard>();
			SPConstant.cardList1.Clear();
			
			List<OfflineCard> cardList2 = new List<OfflineCard>();
			SPConstant.cardList2.Clear();
			
			List<OfflineCard> cardList3 = new List<OfflineCard>();
			SPConstant.cardList3.Clear();
			
			List<OfflineCard> cardList4 = new List<OfflineCard>();
			SPConstant.cardList4.Clear();
			
			for (int i = 0; i < activePlayer.Length; i++)
			{
				OfflinePlayer player = activePlayer[i];
				player.enablePassIcon(false);
				
				int noOfCards = baseNoOfCards;
				if(i == 0){
					// The cardList locals are new and empty, so the deal count stays at the base
					// number and these loops add nothing.
					noOfCards = baseNoOfCards - cardList1.Count;
					foreach(OfflineCard card in cardList1){
						addCardCheckFirst(card, player, firstWin,i);
					}
				}else if(i == 1){
					noOfCards = baseNoOfCards - cardList2.Count;
					foreach(OfflineCard card in cardList2){
						addCardCheckFirst(card, player, firstWin,i);
					}
				}else if(i == 2){
					noOfCards = baseNoOfCards - cardList3.Count;
					foreach(OfflineCard card in cardList3){
						addCardCheckFirst(card, player, firstWin,i);
					}
				}else if(i == 3){
					noOfCards = baseNoOfCards - cardList4.Count;
					foreach(OfflineCard card in cardList4){
						addCardCheckFirst(card, player, firstWin,i);
					}
				}
					
				Debug.Log ("Deal for " + player.name + ": " + noOfCards);
				if (!SPConstant.useFixCards) {
					for (int j = 0; j < noOfCards; j++) {
							OfflineCard card = deck.deal ();
							// A null card is logged and skipped, so that hand comes up one card
							// short.
							if (card == null) {
									Debug.LogError ("card null: " + j + " " + i);
							} else {
									addCardCheckFirst (card, player, firstWin, i);
							}

					}
				}
				
				if(player.getCardList().Count > 0)
				{
					hasTurnPlayers.Add(player);
				}
				else if(!player.isBot)
				{
					finishButton.gameObject.SetActive(true);
				}
				player.lockCards(true);
			}
			
			// Without a first winner, or when the human must lead, seat 0 acts first.
			if(actor == null || playerIsTheFirst)
			{
				actor = activePlayer [0];
				actorPosition = 0;
			}
		
			totalActives = hasTurnPlayers.Count;

	}
	
	/// <summary>
	/// Counts players still in the round who have not passed.
	/// </summary>
	public int getNumHasTurn(){
		int count = 0;
		for(int i = 0; i < hasTurnPlayers.Count; i ++)
		{
			if(!hasTurnPlayers[i].IsPassTurn)
			{
				++ count;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Enabling play unlocks the actor's cards; the button objects are shown or hidden, not only
	/// disabled.
	/// </summary>
	protected void enableActButton(bool enablePlay, bool enablePass)
	{
		actor.lockCards(!enablePlay);
			
		playButton.gameObject.SetActive(enablePlay);
		passButton.gameObject.SetActive(enablePass);
	}
}
