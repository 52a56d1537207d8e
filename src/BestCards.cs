/*
 * Keeps a fixed pool of preset hands and, on request, pulls one of them out of a deck as real
 * cards. The static constructor parses every preset once and caches the pool size. Each call to
 * deal then picks one preset at random and asks the deck for each of its cards by rank and suit.
 */
using SouthernPoker;
using System.Collections.Generic;
using System;
public class BestCards
{
    /// <summary>
    /// Each entry is one preset hand, parsed once in the static constructor and never changed
    /// afterwards.
    /// </summary>
    static List<List<OfflineSimpleCard>> cardListAll = new List<List<OfflineSimpleCard>>();
    /// <summary>
    /// Cached pool size, so random.Next(count) yields an index from 0 to count - 1.
    /// </summary>
    static int count;
    static Random random = new Random();
    /// <summary>
    /// Runs once, before the first use of the class, so deal always sees the full pool.
    /// </summary>
    static BestCards()
    {
        cardListAll.Add(OfflineSimpleCard.parser("3s,3h,4c,4d,4h,4c,6s,6c"));
        cardListAll.Add(OfflineSimpleCard.parser("5c, 5h,5c,5d,6h,6s,7d,7s"));
        cardListAll.Add(OfflineSimpleCard.parser("5c,5s,6c,6s,7h,7s,8h,8s"));
        cardListAll.Add(OfflineSimpleCard.parser("8c, 8s,6c,6s,7h,7s,9c,9d"));
        cardListAll.Add(OfflineSimpleCard.parser("8c, 8s,9c,9s,7h,7s.Td,Th"));
        cardListAll.Add(OfflineSimpleCard.parser("8c, 8s,9c,9s,Th,Ts,Jd,Jc"));
        cardListAll.Add(OfflineSimpleCard.parser("Jc, Js,9c,9s,Th,Ts,Qd,Qs"));
        cardListAll.Add(OfflineSimpleCard.parser("Jc, Js,Qc,Qd,Th,Ts,Ks,Kc"));
        cardListAll.Add(OfflineSimpleCard.parser("Jc, Js,Qc,Qd,Kh,Ks,Td,Tc"));
        cardListAll.Add(OfflineSimpleCard.parser("As, Ah,Ac,Ad,2h  "));     //tu quy
        cardListAll.Add(OfflineSimpleCard.parser("Qs, Qh,Qc,Qd, 2s  "));    //tu quy
        cardListAll.Add(OfflineSimpleCard.parser("Jc, Js,9c,9s,Th,Ts"));    //3 doi thong
        cardListAll.Add(OfflineSimpleCard.parser("Ts, Th,Tc,Td  "));        //tu quy
        cardListAll.Add(OfflineSimpleCard.parser("3s, 3h,4c,4d,5h,5c"));    //3 doi thong
        cardListAll.Add(OfflineSimpleCard.parser("4c, 4h,5c,5d,6h,6s"));    //3 doi thong
        cardListAll.Add(OfflineSimpleCard.parser("5c, 5s,6c,6s,7h,7s"));    //3 doi thong
        cardListAll.Add(OfflineSimpleCard.parser("8c, 8s,6c,6s,7h,7s"));    //3 doi thong

        count = cardListAll.Count;
    }

    public static List<OfflineCard> deal(OfflineDeck deck, string message)
    {
        List<OfflineCard> targetCards = new List<OfflineCard>();
        // Every preset is equally likely to be picked; with 17 presets each has a chance of 1/17.
        List<OfflineSimpleCard> cardsList = cardListAll[random.Next(count)];
        OfflineCard card;
        foreach (OfflineSimpleCard simpleCard in cardsList)
        {
            card = deck.deal(simpleCard.getRank(), simpleCard.getSuit());
            // A card the deck returns as null is skipped, so the result can be shorter than the
            // preset. For example, an eight-card preset with two null deals gives six cards.
            if (card == null)
                continue;
            
            targetCards.Add(card);
        }
        // The log shows how many of the preset's cards were actually found in the deck.
        UnityEngine.Debug.Log("Deal card Best card" + message + " found: "+targetCards.Count);
        return targetCards;
    }
}
