using System.Collections;
using System.Collections.Generic;
using SouthernPoker;
using UnityEngine;

/// <summary>
/// A seat of the offline Tien Len table: the hand, the pass and turn markers, the nickname and the
/// running score. A bot seat picks its plays through OfflineBotExecutes. The seat's object name is
/// the PlayerPrefs key of its score, so it must be unique.
/// </summary>
public class OfflinePlayer : MonoBehaviour
{
    public bool isBot;
    [SerializeField] private string nickName;
    [SerializeField] private int aggression = 100;
    [SerializeField] private Transform hand;
    [SerializeField] private float cardSpacing = 30f;
    [SerializeField] private GameObject passIcon;
    [SerializeField] private GameObject fireIcon;
    [SerializeField] private UILabel nickLabel;
    [SerializeField] private UILabel scoreLabel;
    [SerializeField] private UILabel flyLabel;

    // Filled in the initializer: the table deals into this list before the seat's own Awake runs.
    private List<OfflineCard> cardList = new List<OfflineCard>();
    private int currentScore;
    private bool passed;

    /// <summary>
    /// Passed in this trick; when the trick ends and this is cleared, the pass marker goes too.
    /// </summary>
    public bool IsPassTurn
    {
        get
        {
            return passed;
        }
        set
        {
            passed = value;
            if (!value)
            {
                enablePassIcon(false);
            }
        }
    }

    public int score
    {
        get
        {
            return currentScore;
        }
        set
        {
            currentScore = value;
            scoreLabel.text = value.ToString();
        }
    }

    void Awake()
    {
        setNickName(nickName);
        score = currentScore;
    }

    public string getNickName()
    {
        return nickName;
    }

    public void setNickName(string nick)
    {
        nickName = nick;
        nickLabel.text = nick;
    }

    /// <summary>
    /// The live hand: the table sorts it and takes cards out of it.
    /// </summary>
    public List<OfflineCard> getCardList()
    {
        return cardList;
    }

    public List<OfflineCard> getCardListDeep()
    {
        return new List<OfflineCard>(cardList);
    }

    public void AddCard(OfflineCard card)
    {
        cardList.Add(card);
    }

    /// <summary>
    /// Moves a card of the hand from the pot to the seat, face up for the player and face down for
    /// a bot. The hand list is left as it is, since the table walks it while dealing.
    /// </summary>
    public void DealCard(OfflineCard card)
    {
        card.transform.parent = hand;
        card.showCard(!isBot);
        place(card, cardList.IndexOf(card));
    }

    public void endDealCard()
    {
        layout();
    }

    /// <summary>
    /// Sends a card to the pot; the card may already be out of the hand list.
    /// </summary>
    public void removeCard(OfflineCard card, AudioClip clip)
    {
        cardList.Remove(card);
        card.goToPot(clip);
    }

    public void goToPotClick()
    {
        layout();
    }

    /// <summary>
    /// Only the player's own cards can ever be pressed; a bot's stay locked.
    /// </summary>
    public void lockCards(bool lockCard)
    {
        foreach (OfflineCard card in cardList)
        {
            card.enableButon(!lockCard && !isBot);
        }
    }

    public void enablePassIcon(bool enable)
    {
        passIcon.SetActive(enable);
    }

    public void enableFireIcon(bool enable)
    {
        fireIcon.SetActive(enable);
    }

    /// <summary>
    /// A bot's play against the pot, or its lead when the pot is null; empty means pass. The bot
    /// code takes cards out of the list it gets, so it works on a sorted copy of the hand.
    /// </summary>
    public List<OfflineCard> genarateCardList(OfflineEvalueResult pot, OfflinePlayer lastPlayer)
    {
        List<OfflineCard> sortedCards = getCardListDeep();
        sortedCards.Sort(new OfflineCardCompare());
        return new List<OfflineCard>(OfflineBotExecutes.getCards(name, sortedCards, pot, aggression, lastPlayer, this));
    }

    /// <summary>
    /// On a pass the raised cards go back down.
    /// </summary>
    public void passClick()
    {
        foreach (OfflineCard card in cardList)
        {
            if (card.getSelected())
            {
                card.pushOff();
            }
        }
    }

    public IEnumerator win(int points)
    {
        return changeScore(points, MainMenu.timeWin());
    }

    public IEnumerator fault(int points)
    {
        return changeScore(-points, MainMenu.timeFault());
    }

    public IEnumerator bonusScore(int points)
    {
        return changeScore(points, MainMenu.timeBonus());
    }

    public void KillDeuce()
    {
        StartCoroutine(changeScore(MainMenu.total_ak_deuce(), MainMenu.timeBonus()));
    }

    public void FailKillDeuce()
    {
        StartCoroutine(changeScore(-MainMenu.totalFailDeuce(), MainMenu.timeFault()));
    }

    public void KillPairDeuce()
    {
        StartCoroutine(changeScore(MainMenu.total_ak_pair_deuce(), MainMenu.timeBonus()));
    }

    public void FailKillPairDeuce()
    {
        StartCoroutine(changeScore(-MainMenu.total_ak_pair_deuce(), MainMenu.timeFault()));
    }

    public void KillStraightPair()
    {
        StartCoroutine(changeScore(MainMenu.total_StraightPair(), MainMenu.timeBonus()));
    }

    public void FailKillStraightPair()
    {
        StartCoroutine(changeScore(-MainMenu.total_StraightPair(), MainMenu.timeFault()));
    }

    public void KillFourDeuce()
    {
        StartCoroutine(changeScore(MainMenu.total_ak_four(), MainMenu.timeBonus()));
    }

    public void FailKillFourDeuce()
    {
        StartCoroutine(changeScore(-MainMenu.total_ak_four(), MainMenu.timeFault()));
    }

    /// <summary>
    /// The hand becomes these cards, taken from the other bots' hands; they stay face down.
    /// </summary>
    public void switchFakeCards(List<OfflineCard> cards)
    {
        cardList.Clear();
        cardList.AddRange(cards);
        foreach (OfflineCard card in cardList)
        {
            DealCard(card);
        }
        layout();
    }

    public void afterSwitch()
    {
        layout();
    }

    public void Reset()
    {
        cardList.Clear();
        IsPassTurn = false;
        enableFireIcon(false);
    }

    /// <summary>
    /// The score changes at once; the change shows next to the seat for the given time.
    /// </summary>
    private IEnumerator changeScore(int points, float time)
    {
        score += points;
        flyLabel.text = (points > 0 ? "+" : string.Empty) + points;
        flyLabel.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        flyLabel.gameObject.SetActive(false);
    }

    // The hand in card order, left to right and first to last among the seat's children.
    private void layout()
    {
        cardList.Sort(new OfflineCardCompare());
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].transform.SetAsLastSibling();
            place(cardList[i], i);
        }
    }

    private void place(OfflineCard card, int index)
    {
        card.transform.localPosition = new Vector3((index - (cardList.Count - 1) / 2f) * cardSpacing, 0, 0);
        card.setDepth(index + 1);
    }
}
