/*
 * Sets up and starts an offline poker table. Start takes the avatar and card controllers from the
 * same GameObject, then Init seats the local player at seat 0 and four bots with random names,
 * picks blinds from the saved balance, creates the deck and deals. ReadyForStartGame copies the
 * seated players into activedPlayer and renumbers their positions. StartGame needs at least two of
 * them before it shuffles twice and runs the DealCard coroutine. ResetGame rebuilds and reshuffles
 * the deck without dealing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace PokerOffline
{
	public class PokerOfflineGameManager : MonoBehaviour
	{
		/// <summary>
		/// Index 0 is the small blind and index 1 the big blind, set in Init to twice the small;
		/// both stay 0 if the balance fits no band.
		/// </summary>
		private int[] blind = new int[2];
		private PKO_AvatarController avatarcontroller= new PKO_AvatarController();
		private PKO_CardController cardController = new PKO_CardController();
		public TextAsset nameData;
		
		[HideInInspector]
		public string[] centerCard ={
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty
		};
		public List<PKO_Player> botList = new List<PKO_Player>();
		public List<PKO_Player> activedPlayer = new List<PKO_Player>();
		PKO_Player mePlayer;
		int numberPlayerToAction;
		int dealerPos;
		int bigBlindPos;
		int smallBlindPos;
		PKO_Player currentPlayer;
		
		public Transform[] functionButtonArr;


		// Use this for initialization
		void Start ()
		{
			// These replace the field initialisers with the components attached to this object, so
			// both controllers must sit on the same GameObject.
			avatarcontroller = transform.GetComponent<PKO_AvatarController>();
			cardController = transform.GetComponent<PKO_CardController>();
			Init();
		}
		
		string GetRandomName ()
		{
			// nameData holds one name per line. Random.Range with ints excludes the upper bound,
			// so the index runs from 0 to Length - 2.
			string[] _nameList = this.nameData.text.Split ('\n');
			int index = Random.Range (0, _nameList.Length - 1);
			return _nameList [index];
		}

		void Init()
		{
			// A missing save key gives a starting balance of 1,000,000.
			int _myMoney = PlayerPrefs.GetInt("PokerOfflineMoney",1000000);
			for(int i  = 0 ; i < PKO_Constant.MONEYS.Length ; i++)
			{
				// Each band is a range that excludes its low end and includes its high end, and a
				// later matching band overwrites an earlier one. Example: a band {1000, 5000}
				// paired with a BLINDS value of 50 turns a balance of 5000 into blinds of 50 and
				// 100.
				if(_myMoney>  PKO_Constant.MONEYS[i][0] && _myMoney <= PKO_Constant.MONEYS[i][1])
				{
					this.blind[0] = PKO_Constant.BLINDS[i];
					this.blind[1] = blind[0]*2;
				}
			}
			
			// The local player always takes seat 0, which matches avatar container 0; bots fill
			// seats 1 to 4.
			mePlayer = new PKO_Player("You",_myMoney,0,-1);
			botList.Add(mePlayer);
			EnableFunctionButton(false);
			for(int i = 1 ; i < 5; i++)
			{
				PKO_BotAI _player = new PKO_BotAI();
				string _name = GetRandomName();
				// Names are cut to at most 7 characters.
				_player.Name = _name.Substring(0,Mathf.Min(7,_name.Length));
				_player.Money = 1000000;
				_player.Position = i;
				_player.Action = -1;
				botList.Add(_player);
			}
			
			for(int i = 0 ; i < botList.Count; i++)
			{
				avatarcontroller.GetAvatarContainer(i).SetInfo(botList[i].Name,botList[i].Money);
			}
			
			// The deck must exist before ReadyForStartGame and StartGame, which shuffle it and
			// deal from it.
			cardController.CreatCards();
			ReadyForStartGame();
			StartGame();
		}

		void FindBigAndSmallBlind()
		{
			
		}
		
		/// <summary>
		/// Gives two cards to each active player, from _dealerPos to the end of the list and then
		/// from 0 up to _dealerPos - 1. With five players and dealer 2 the order is 2, 3, 4, 0, 1.
		/// Cards are read from the controller's list in sequence, so the nth card dealt is list
		/// entry n - 1.
		/// </summary>
		IEnumerator DealCard(int _dealerPos)
		{
			int _countCard = 0;
			for(int i = _dealerPos; i < activedPlayer.Count; i++ )
			{
				int _cardCount = 2;
				for(int j = 0 ; j < _cardCount ; j++)
				{
					// The hand gets its own Card built from the deck entry's string. The deck slot
					// is nulled once the card is dealt, so that entry is not used again.
					Card _card = new Card(cardController.getCards()[_countCard].toString());
					PKO_Card _pkocard = cardController.GetBackCardFromDeck().GetComponent<PKO_Card>();
					_pkocard.card = _card;
					activedPlayer[i].playerHand.addCard(_card);
					cardController.AddToCardContainerGrid(i,_pkocard);
					// The face is set and flipped only after the 0.2 s pause, so each card arrives
					// face down and then turns over.
					yield return new WaitForSeconds(0.2f);
					_pkocard.SetCard(_pkocard.card.toString());
					_pkocard.SetDepth(j);
					_pkocard.FlipCard();
					cardController.getCards()[_countCard] = null;
					_countCard ++;
				}
				// The player's grid is repositioned once both cards are in.
				cardController.RepositionCardContainer(i);
			}
			
			for(int i = 0; i < _dealerPos; i++ )
			{
				int _cardCount = 2;
				for(int j = 0 ; j < _cardCount ; j++)
				{
					Card _card = new Card(cardController.getCards()[_countCard].toString());
					PKO_Card _pkocard = cardController.GetBackCardFromDeck().GetComponent<PKO_Card>();
					_pkocard.card = _card;
					activedPlayer[i].playerHand.addCard(_card);
					cardController.AddToCardContainerGrid(i,_pkocard);
					yield return new WaitForSeconds(0.2f);
					_pkocard.SetCard(_pkocard.card.toString());
					_pkocard.SetDepth(j);
					_pkocard.FlipCard();
					cardController.getCards()[_countCard] = null;
					_countCard ++;
				}
				cardController.RepositionCardContainer(i);

			}
		}
		
		/// <summary>
		/// Enabled buttons get full alpha and accept clicks. Disabled ones stop taking input and
		/// dim the label and its icon to half alpha. Each button needs a child 0 with a UILabel,
		/// whose own child 0 has a UISprite.
		/// </summary>
		void EnableFunctionButton(bool _isEnabled)
		{
			if(_isEnabled)
			{
				foreach(Transform _t in functionButtonArr)
				{
					_t.GetChild(0).GetComponent<UILabel>().alpha = 1;
					_t.GetChild(0).GetChild(0).GetComponent<UISprite>().alpha = 1;
					_t.GetComponent<BoxCollider>().enabled = true;
					_t.GetComponent<UIButton>().enabled = true;
				}
			}
			else
			{
				foreach(Transform _t in functionButtonArr)
				{
					_t.GetComponent<UIButton>().enabled = false;
					_t.GetComponent<BoxCollider>().enabled = false;
					_t.GetChild(0).GetComponent<UILabel>().alpha = 0.5f;
					_t.GetChild(0).GetChild(0).GetComponent<UISprite>().alpha = 0.5f;
				}
			}
		}

		/// <summary>
		/// Every seated player becomes active with Action -1 and a Position equal to its index.
		/// That keeps positions in step with the list indices DealCard uses for hands and card
		/// grids.
		/// </summary>
		public void ReadyForStartGame()
		{
			activedPlayer.Clear();
			foreach(PKO_Player _player in botList)
			{
				activedPlayer.Add(_player);
			}
			foreach(PKO_Player _player in activedPlayer)
			{
				_player.Action = -1;
			}
			for(int i = 0 ; i  < activedPlayer.Count ; i++)
			{
					activedPlayer[i].Position = i;
			}
			numberPlayerToAction = activedPlayer.Count;
		}
		
		public void StartGame()
		{
			
			// A hand needs at least two players; with fewer, nothing is shuffled or dealt.
			if(activedPlayer.Count < 2)
			{
				return;
			}
			foreach(PKO_Player _player in activedPlayer)
			{
				if(_player.Position == dealerPos)
				{
					dealerPos = _player.Position;
				}
			}
			cardController.shuffle();
			cardController.shuffle();
			StartCoroutine(DealCard(dealerPos));
		}
		
		void SmallBlind()
		{
			
		}
		
		void BigBlind()
		{
			
		}
		
		int GetActivedPlayerCount()
		{
			return activedPlayer.Count;
		}
		bool DoBetting()
		{
			numberPlayerToAction = GetActivedPlayerCount();
			while(numberPlayerToAction > 0)
			{
				switch(currentPlayer.Action)
				{
				case 0: break;
				case 1: break;
				case 2: break;
				}
			}
			
			numberPlayerToAction = GetActivedPlayerCount();
			return false;
		}
		
		/// <summary>
		/// Leaves the deck rebuilt and shuffled twice, as at a fresh start, but does not deal.
		/// </summary>
		public void ResetGame()
		{
			cardController.EmptyCards();
			cardController.CreatCards();
			cardController.shuffle();
			cardController.shuffle();
		}



}
}
