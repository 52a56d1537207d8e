/*
 * NGUI grid for Lieng cards. It lists its child cards, picks cards by name, and gives names in
 * order to face-down cards. After each reposition it fans the first three cards at fixed angles.
 * At the end of a game it also makes every card fully opaque and turns it back.
 */
using Casino;
using System.Collections.Generic;
using UnityEngine;

namespace Lieng
{
    [AddComponentMenu("NGUI/Interaction/LiengGrid")]
    public class UILiengGrid : UICasinoGrid
    {
        public bool isEndOfgame = false;

        public List<LiengCard> GetCardList()
        {
            List<LiengCard> cardList = new List<LiengCard> { };

            foreach (Transform child in GetChildList())
            {
                cardList.Add(child.GetComponent<LiengCard>());
            }
            return cardList;
        }

        public List<LiengCard> GetCardList(string selectedCard)
        {
            // The selection is a '-'-separated list of names, matched exactly against each card's
            // GetRankSuit().
            List<string> cardNames = new List<string>(selectedCard.Split('-'));
            List<LiengCard> cards = new List<LiengCard>();
            foreach (Transform child in GetChildList())
            {
                LiengCard card = child.GetComponent<LiengCard>();
                
                if (cardNames.Contains(card.GetRankSuit()))
                {
                    cards.Add(card);
                }
            }
            return cards;
        }

        public List<LiengCard> GetCardListFromBackCard(string selectedCard)
        {
            List<string> cardNames = new List<string>(selectedCard.Split('-'));
            List<LiengCard> cards = new List<LiengCard>();
            foreach (Transform child in GetChildList())
            {
                LiengCard card = child.GetComponent<LiengCard>();

                // Names are used up in child order: with two names and three children, the first
                // two children get the names and are returned, and the third is skipped.
                if (cardNames.Count > 0)
                {
                    cards.Add(card);
                    card.SetCard(cardNames[0]);
                    cardNames.RemoveAt(0);
                }
            }
            return cards;
        }

        protected override void OnGridReposition()
        {
            base.OnGridReposition();
            
            List<Transform> childList = GetChildList();
            for (int i=0; i < childList.Count; i ++)
            {
                // The first three children are fanned at 15, -15 and -45, smoothly or at once
                // depending on animateSmoothly. A fourth child or later is not changed.
                if (animateSmoothly)
                {
                    if(i == 0) {childList[i].GetComponent<LiengCard>().CalculateCardSmooth(15f);}
                    if(i == 1) {childList[i].GetComponent<LiengCard>().CalculateCardSmooth(-15f);}
                    if(i == 2) {childList[i].GetComponent<LiengCard>().CalculateCardSmooth(-45f);}
                }
                else
                {
                    if(i == 0) {childList[i].GetComponent<LiengCard>().CalculateCardNormal(15f);}
                    if(i == 1) {childList[i].GetComponent<LiengCard>().CalculateCardNormal(-15f);}
                    if(i == 2) {childList[i].GetComponent<LiengCard>().CalculateCardNormal(-45f);}
                }
            }

            // When isEndOfgame is set, each reposition also makes all cards fully opaque and turns
            // them back.
            if(isEndOfgame){
                foreach (LiengCard card in GetCardList())
                {
                    card.sprite.alpha = 1f;
                    card.FlipBack();
                }
            }
        }
    }
}
