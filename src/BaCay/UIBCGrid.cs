/*
 * Grid that returns its child cards, either all of them, those matching a dash-separated list of
 * codes, or face-down cards loaded in order with codes from such a list.
 */
using System.Collections.Generic;
using Casino;
using UnityEngine;

namespace BaCay
{
    [AddComponentMenu("NGUI/Interaction/BCGrid")]
    public class UIBCGrid : UICasinoGrid
    {
        public List<BCCard> GetCardList()
        {
            List<BCCard> result = new List<BCCard>();

            // Cards come in grid child order. A child without a BCCard adds null to the list.
            foreach (Transform trans in GetChildList())
            {
                result.Add(trans.GetComponent<BCCard>());
            }

            return result;
        }

        /// <summary>
        /// A card is kept when its code appears in the list. For "As-Kd", only the children showing
        /// those two codes are returned.
        /// </summary>
        public List<BCCard> GetCardList(string selectedCard)
        {
            List<string> arraySelectedCard = new List<string>(selectedCard.Split('-'));
            List<BCCard> result = new List<BCCard>();

            foreach (Transform trans in GetChildList())
            {
                BCCard pCard = trans.GetComponent<BCCard>();

                if (pCard != null && arraySelectedCard.Contains(pCard.GetRankSuit()))
                {
                    result.Add(pCard);
                }
            }

            return result;
        }

        /// <summary>
        /// Codes are given out in child order until the list runs out. For "As-Kd" with three
        /// cards, the first two get codes and the third is skipped. Only rank and suit are set
        /// here; the face appears when the card is flipped.
        /// </summary>
        public List<BCCard> GetCardListFromBackCard(string selectedCard)
        {
            List<string> arraySelectedCard = new List<string>(selectedCard.Split('-'));
            List<BCCard> result = new List<BCCard>();
            foreach (Transform trans in GetChildList())
            {
                BCCard pCard = trans.GetComponent<BCCard>();

                if (pCard != null && arraySelectedCard.Count > 0)
                {
                    result.Add(pCard);
                    pCard.SetCard(arraySelectedCard[0]);
                    arraySelectedCard.RemoveAt(0);
                }
            }

            return result;
        }
    }
}
