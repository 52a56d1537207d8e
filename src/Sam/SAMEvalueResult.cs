/*
 * Holds an evaluated hand: its hand-type code and rank and suit copies of its cards as
 * SAMSimpleCard, in the order given. Dump builds "Dump:" followed by each card's GetRankSuit() and
 * ";".
 */
using System.Collections.Generic;

namespace Sam{
	public class SAMEvalueResult{

		private int handValueType;
		private List<SAMSimpleCard> cardList;

		public SAMEvalueResult (int handValueType, List<SAMCard> cards)
		{
			this.handValueType = handValueType;
			cardList = new List<SAMSimpleCard>();
			foreach(var card in cards)
			{
				cardList.Add(new SAMSimpleCard(card.RankCode, card.SuitCode));
			}
		}




		public int getHandValueType ()
		{
			return handValueType;
		}

		public List<SAMSimpleCard> GetCardList(){
			return cardList;
		}


		public string Dump(){
			if(cardList != null){
				string res = "Dump:";
				for(int i = 0 ; i < cardList.Count ; i++){
					res+= cardList[i].GetRankSuit() + ";";
				}
				return res;
			}else {
				return "Empty: " + handValueType;
			}
		}

	}
}
