/*
 * Stores a hand type code together with copies of the cards' rank and suit codes, so later changes
 * to the TLCard objects do not reach it. Card order is kept as given; TLBotUtils reads the first
 * card as the lowest and the last as the top. Dump joins the cards into one string.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TienLen
{
    public class TLEvalueResult {
        int handValueType;
        List<TLSimpleCard> cardList;
        public TLEvalueResult(int handValueType, List<TLCard> tlCardList) {
            this.handValueType = handValueType;
            this.cardList = new List<TLSimpleCard>();
            foreach (TLCard card in tlCardList) {
                cardList.Add(new TLSimpleCard(card.RankCode, card.SuitCode));
            }
        }

        public int getHandValueType() {
            return handValueType;
        }

        public List<TLSimpleCard> GetCardList() {
            return cardList;
        }

        public string Dump() {
            if (cardList != null) {
                string res = "Dump:";
                for (int i = 0; i < cardList.Count; i++) {
                    res += cardList[i].GetRankSuit() + ";";
                }
                return res;
            }
            return "Empty: " + handValueType;
        }
    }
}
