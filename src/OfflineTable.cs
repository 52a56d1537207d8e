/*
 * Runs an offline card table: it deals hands, drives the turn loop, moves played cards into the
 * pot, records who finishes, and scores, saves and restarts rounds, with banner-ad placement and a
 * volume toggle on the side. Awake starts GameStart, which deals, restores a cached pot or checks
 * for an instant win, and then hands the turn to the actor. Update polls the one-shot isNextTurn
 * flag and starts waitAct, which plays the actor's cards or passes, records an emptied hand as a
 * finish, and then calls rotateActor or endGame. Human moves come in through addCardToPlay,
 * playButtonClick and passButtonClick, which set isNextTurn. All of these share the inherited
 * actor, actorPosition, hasTurnPlayers, hasFocusPlayer, evalueResult, cardToPlayList and
 * listWinner. endGame runs gameOver, which scores the loser, calls Reset and then starts
 * GameStart(false).
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using SouthernPoker;
using JokerEnum;
using UnityEngine;

public class OfflineTable : OfflineBaseTable
{
    [SerializeField]
    private ParticleSystem firework;
    [SerializeField]
    private UISprite volumeOn;
    [SerializeField]
    private UISprite volumeOff;
    [SerializeField]
    private AudioClip fireworkSound;
    [SerializeField]
    private Transform AppTopBanner;
    [SerializeField]
    private Transform AppBottomBanner;
    [SerializeField]
    private AudioClip dealStartCardClip;
    [SerializeField]
    private AudioClip goToPotClip;
    /// <summary>
    /// Set in Awake, so getInstance returns null until a table has awakened.
    /// </summary>
    private static OfflineTable instance;

    /// <summary>
    /// Static, so it is shared by every table. Once any ad callback sets it, later loadAds calls
    /// skip subscribing to events and only reposition the banner.
    /// </summary>
    public static bool AdsPostionHasChanged = false;

    System.Random random = new System.Random();

    public static OfflineTable getInstance()
    {
        return instance;
    }

    public List<OfflinePlayer> getHasTurnPlayers()
    {
        return hasTurnPlayers;
    }

    public void foundFourTest(int i)
    {
        // Indexes the fourth active player, so activePlayer needs at least four entries.
        print(OfflineBotUtils.getOnOfKind(activePlayer[3].getCardList(), -1, -1, i, 1000));
    }

    /// <summary>
    /// Updated in endGame: a human in first place resets it to 0, and every other finisher entry
    /// adds 1. Finishers [human, bot, bot] leave it at 2, while [bot, bot, bot] add 3.
    /// </summary>
    int totalLose = 0;
    void Awake()
    {
        Debug.Log(" ---totalLoseToFake: " + MainMenu.totalLoseToFake());
        instance = this;
        totalLose = 0;
        setVolumeIcon();
        deck = new OfflineDeck(this);
        potUIGrid = potObject.GetComponent<UIGrid>();

        // On resume, each player's score is read from PlayerPrefs under the player's name,
        // defaulting to 0; otherwise the stored scores are deleted.
        if (SPConstant.RESUME)
        {
            foreach (OfflinePlayer p in activePlayer)
            {
                p.score = PlayerPrefs.GetInt(p.name, 0);
            }
        }
        else
        {
            Debug.Log("begin delete score");
            CacheUtils.deleteScore(activePlayer);
        }

        StartCoroutine(GameStart(true));
    }

    /// <summary>
    /// GameStart restores this delay each round, undoing the shortened delay that Finish sets.
    /// </summary>
    private float BotThingkingTime = SPConstant.BotThingkingTime;

    // Use this for initialization
    void Start()
    {
        if (VPConfigUtils.TURN_ON_ADMOB_OFFLINE)
        {
            StartCoroutine(loadAds());
        }
    }

    private void ShowCustomAds()
    {
        ChangeAppPos();
    }

    IEnumerator loadAds()
    {
        // Only the first table to load subscribes the handlers and requests an ad. After a
        // callback has fired once, later tables just flag a reposition.
        if (!AdsPostionHasChanged) {
            if (MainMenu.getBannerView() != null)
            {
                MainMenu.getBannerView().AdLoaded += HandleAdLoaded;
                MainMenu.getBannerView().AdFailedToLoad += HandleAdFailedToLoad;
                MainMenu.getBannerView().AdOpened += HandleAdOpened;
                MainMenu.getBannerView().AdClosing += HandleAdClosing;
                MainMenu.getBannerView().AdClosed += HandleAdClosed;
                MainMenu.getBannerView().AdLeftApplication += HandleAdLeftApplication;
                MainMenu.getBannerView().LoadAd(MainMenu.getAdRequest());
                MainMenu.showBannerAd();
            }
        } else {
            notifyUpdatePos = true;
            MainMenu.showBannerAd();
        }
        MainMenu.loadInterAds();
        // The coroutine has no waits, so it finishes within its first step.
        yield break;
    }

    /// <summary>
    /// Set by ChangeAppPos and consumed once in Update, which moves the top or bottom banner
    /// placeholder according to SPConstant.isAdsTop.
    /// </summary>
    bool notifyUpdatePos;
    void Update()
    {
        if (notifyUpdatePos)
        {
            notifyUpdatePos = false;
            if (SPConstant.isAdsTop)
            {
                AppTopBanner.localPosition = SPConstant.AppBannerTopPos;
            }
            else
            {
                AppBottomBanner.localPosition = SPConstant.AppBannerBottomPos;
            }
        }

        if (isNextTurn)
        {
            // Cleared before starting waitAct, so each set of the flag produces exactly one
            // waitAct.
            isNextTurn = false;
            StartCoroutine(waitAct());
        }

        JokerPing.SendPingPong();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackToMenu();
        }
    }

    /// <summary>
    /// True only while nobody has finished in the current round and totalLose has reached the
    /// MainMenu threshold. With a threshold of 3, totalLose 3 and an empty listWinner, it returns
    /// true.
    /// </summary>
    public bool isValidFake()
    {
        return listWinner.Count < 1 && totalLose >= MainMenu.totalLoseToFake();
    }

    private void ChangeAppPos()
    {
        AdsPostionHasChanged = true;
        notifyUpdatePos = true;
    }

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
        ChangeAppPos();
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A null args still logs, with an empty message. A failed load also repositions the banner
        // through ShowCustomAds.
        string message = string.Empty;
        if (args != null)
        {
            message = args.Message;
        }
        print("HandleFailedToReceiveAd event received with message: " + message);
        ShowCustomAds();
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
        ChangeAppPos();
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    List<OfflineCard> randomBotCard()
    {
        // With no pot to beat, the method always plays. Against the pot, a deuce anywhere means
        // play. The first King-or-higher card gives a 50% chance to play, using
        // UnityEngine.Random. If that chance fails and no deuce follows, the method returns an
        // empty list, meaning a pass. For example, a pot of K,K passes half the time.
        if (evalueResult != null)
        {
            OfflineSimpleCard[] simpleCards = evalueResult.getSimpleCards();

            bool foundHighCard = false;
            foreach (OfflineSimpleCard card in simpleCards)
            {
                if (card.getRank() == OfflineBaseCard.DEUCE)
                {
                    return actor.genarateCardList(evalueResult, hasFocusPlayer);
                }
                else if (card.getRank() >= OfflineBaseCard.KING)
                {
                    if (!foundHighCard)
                    {
                        foundHighCard = true;
                        if (Random.value < 0.5f)
                        {
                            return actor.genarateCardList(evalueResult, hasFocusPlayer);
                        }
                    }
                }
            }

            if (foundHighCard)
            {
                Debug.Log("bo bai de thong dong bot voi nhau");
                return new List<OfflineCard>();
            }
        }

        return actor.genarateCardList(evalueResult, hasFocusPlayer);
    }

    /// <summary>
    /// Saves the whole round after every move, once the next player is on turn, so a resumed game
    /// goes on from that player's turn.
    /// </summary>
    IEnumerator waitAct()
    {
        actor.enablePassIcon(false);
        if (actor.isBot)
        {
            if (BotThingkingTime > 0)
            {
                yield return new WaitForSeconds(BotThingkingTime);
            }
            // A bot that holds focus itself gets null instead of hasFocusPlayer. A human's
            // cardToPlayList was filled by addCardToPlay before the click set isNextTurn.
            cardToPlayList = actor.genarateCardList(evalueResult, actor == hasFocusPlayer ? null : hasFocusPlayer);
        }

        // A non-empty list is a play, so the actor takes focus; an empty list is a pass.
        if (cardToPlayList.Count > 0)
        {
            hasFocusPlayer = actor;
            actor.IsPassTurn = false;
            if (actor.isBot)
            {
                // Only bots update evalueResult here, because playButtonClick has already done it
                // for a human.
                evalueResult = OfflineHandEvaluator.getEvalueCard(cardToPlayList);
            }

            // Hides the older pot cards, then moves the previous play from the temp grid into the
            // main pot, grayed at depth 1, so the temp grid holds only the newest play.
            List<Transform> potList = potUIGrid.GetChildList();
            for (int i = 0; i < potList.Count; i++)
            {
                Transform t = potList[i];
                t.gameObject.SetActive(false);
            }

            List<Transform> potTempList = potTempUIGrid.GetChildList();
            for (int i = 0; i < potTempList.Count; i++)
            {
                Transform t = potTempList[i];
                t.GetComponent<OfflineCard>().setDepth(1);
                t.GetComponent<OfflineCard>().colorTint(Color.gray);
                potUIGrid.AddChild(t);
            }

            yield return new WaitForSeconds(0.1f);

            // Each card is revealed and removed from the hand, then moved into the temp grid after
            // 0.1 s.
            foreach (OfflineCard card in cardToPlayList)
            {
                card.gameObject.SetActive(true);
                card.showCard(true);
                actor.removeCard(card, goToPotClip);
                yield return new WaitForSeconds(0.1f);
                potTempUIGrid.AddChild(card.transform);
            }

            // Clears the selection so the next human turn starts empty.
            clearCardToPlay();
            potUIGrid.Reposition();
            potTempUIGrid.Reposition();

            actor.goToPotClick();
        }
        else
        {
            actor.IsPassTurn = true;
            actor.enablePassIcon(true);
            yield return new WaitForSeconds(0.3f);
        }

        if (actor.getCardList().Count == 0)
        {
            // Stepping back one seat makes the increment in rotateActor land on the player who
            // followed the winner. For example, position 2 of 4 becomes 1, the winner is removed,
            // and rotation gives 2, the former seat 3. From position 0 it becomes -1, and (-1 + 1)
            // % n gives 0.
            if (actorPosition >= 0)
            {
                actorPosition--;
            }
            else if (actorPosition == hasTurnPlayers.Count - 1)
            {
                actorPosition = 0;
            }

            Debug.Log("---------------winner: " + actor.name + " ----------------");
            hasTurnPlayers.Remove(actor);
            listWinner.Add(actor);
            // The first finisher scores MAX_SCORE - 1, the second MAX_SCORE - 2, and so on.
            int winScore = MAX_SCORE - listWinner.Count;
            // Fireworks and the finish button appear only when a human finishes while at least two
            // players remain.
            if (hasTurnPlayers.Count > 1 && !actor.isBot)
            {
                firework.Play();
                NGUITools.PlaySound(fireworkSound, 0.5f, 0.5f);
                finishButton.gameObject.SetActive(true);
            }

            StartCoroutine(actor.win(winScore));
        }

        // With one player left the round ends, and nothing is saved. Otherwise the turn passes on
        // and the round is cached.
        if (hasTurnPlayers.Count == 1)
        {
            endGame();
        }
        else
        {
            rotateActor();
            CacheUtils.save(activePlayer, hasTurnPlayers, actor, evalueResult, actorPosition, hasFocusPlayer, listWinner);
        }
    }

    /// <summary>
    /// After a one-second pause, hides every pot card and folds the temp grid into the main pot,
    /// leaving the temp grid empty for the next trick.
    /// </summary>
    IEnumerator waitingForReset()
    {
        Debug.Log("waitingForReset");
        yield return new WaitForSeconds(1f);

        List<Transform> potList = potUIGrid.GetChildList();
        for (int i = 0; i < potList.Count; i++)
        {
            Transform t = potList[i];
            t.gameObject.SetActive(false);
        }

        List<Transform> potTempList = potTempUIGrid.GetChildList();
        for (int i = 0; i < potTempList.Count; i++)
        {
            Transform t = potTempList[i];
            t.gameObject.SetActive(false);
            potUIGrid.AddChild(t);
        }
    }

    protected void rotateActor()
    {
        //end 1 turn
        actor.enableFireIcon(false);
        // Wraps around the remaining players, so with 3 players position 2 becomes 0.
        actorPosition = (actorPosition + 1) % hasTurnPlayers.Count;
        actor = hasTurnPlayers[actorPosition];
        actor.enableFireIcon(true);
        // Coming back to the last player who played, or getNumHasTurn returning 0, ends the trick:
        // the pot value is dropped, pass flags are cleared and the pot is emptied.
        if (actor == hasFocusPlayer || getNumHasTurn() == 0)
        {
            evalueResult = null;
            for (int i = 0; i < hasTurnPlayers.Count; i++)
            {
                hasTurnPlayers[i].IsPassTurn = false;
            }

            StartCoroutine(waitingForReset());
        }

        // A player who passed earlier in the trick is skipped through recursion, unless they can
        // cut a single deuce, a deuce pair or a STRAIGHT_TWO_PAIR. The recursion stops at the
        // latest at hasFocusPlayer, because reaching that player clears every pass flag.
        if (actor.IsPassTurn)
        {
            bool canCut = false;
            if (evalueResult != null)
            {
                if ((evalueResult.getHandValueType() == OfflineHandValueType.HIGH_CARD && evalueResult.getSimpleCards()[0].getRank() == OfflineBaseCard.DEUCE) ||
                    (evalueResult.getHandValueType() == OfflineHandValueType.ONE_PAIR && evalueResult.getSimpleCards()[0].getRank() == OfflineBaseCard.DEUCE) ||
                    evalueResult.getHandValueType() == OfflineHandValueType.STRAIGHT_TWO_PAIR)
                {
                    //sort nhanh
                    List<OfflineCard> userCardList = actor.getCardListDeep();
                    // The hand is sorted with OfflineCardCompare before findStraightTwoPair
                    // searches it.
                    userCardList.Sort(new OfflineCardCompare());
                    List<OfflineCard> cardList =
                        OfflineBotUtils.findStraightTwoPair(userCardList, evalueResult.getSimpleCards()[0].getRank(),
                            evalueResult.getSimpleCards()[0].getSuit(), 4, 500);
                    if (cardList.Count > 0)
                    {
                        canCut = true;
                    }
                }
            }

            if (!canCut)
            {
                rotateActor();
                return;
            }
        }

        // A bot's turn starts on the next Update. A human gets both buttons, with play disabled
        // until addCardToPlay finds a valid selection.
        if (actor.isBot)
        {
            enableActButton(false, false);
            isNextTurn = true;
        }
        else
        {
            enableActButton(true, true);
            playButton.isEnabled = false;
            isNextTurn = false;
        }

        // With the trick over (its pot value cleared above) the buttons follow: the leader starts
        // freely, and a human may not pass.
        if (evalueResult == null)
        {
            for (int i = 0; i < hasTurnPlayers.Count; i++)
            {
                hasTurnPlayers[i].IsPassTurn = false;
            }

            StartCoroutine(waitingForReset());
            if (!actor.isBot)
            {
                enableActButton(true, false);
                isNextTurn = false;
            }
            else
            {
                enableActButton(false, false);
                isNextTurn = true;
            }
        }
    }

    public OfflinePlayer getActor()
    {
        return actor;
    }

    IEnumerator gameOver()
    {
        gameOverLabel.enabled = true;
        gameOverLabel.text = "Game End";
        yield return new WaitForSeconds(MainMenu.timeGameOver());

        // Only a round that ended normally, with one player left holding cards, is scored.
        // countPenalty is taken from the loser and given to the last finisher.
        if (listWinner.Count > 0 && hasTurnPlayers.Count == 1)
        {
            OfflinePlayer loser = hasTurnPlayers[0];
            OfflinePlayer lastWinner = listWinner[listWinner.Count - 1];
            if (loser.getCardList().Count > 0)
            {
                int penalty = OfflineBotUtils.countPenalty(loser.getCardList());
                if (penalty > 0)
                {
                    StartCoroutine(loser.fault(penalty));
                    StartCoroutine(lastWinner.bonusScore(penalty));
                }

                yield return new WaitForSeconds(MainMenu.timeGameOver());
            }
            else
            {
                Debug.Log("chang bi thoi 2");
            }
        }

        // Scores are saved before Reset and before GameStart(false) deals the next round.
        CacheUtils.saveScore(activePlayer);
        gameOverLabel.text = "New Game";
        Reset();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(GameStart(false));
        gameOverLabel.enabled = false;
    }

    private void endGame()
    {
        print("-------Game over------------");
        scoreBoard.SetActive(true);

        // The cached round is deleted before the game-over sequence runs.
        CacheUtils.Delete();
        MainMenu.actionUtils();
        StartCoroutine(gameOver());
        // Only the first finisher decides whether totalLose resets; see the field.
        for (int i = 0; i < listWinner.Count; i++)
        {
            OfflinePlayer p = listWinner[i];
            if (i == 0 && !p.isBot)
            {
                totalLose = 0;
            }
            else
            {
                totalLose++;
            }

            print(p.name + " |stt: " + (i + 1));
        }
    }

    public void playButtonClick()
    {
        if (cardToPlayList.Count > 0)
        {
            // playerKillOrFault must see the previous evalueResult before the new hand replaces
            // it.
            OfflineEvalueResult evalueCard = OfflineHandEvaluator.getEvalueCard(cardToPlayList);
            OfflineHandEvaluator.playerKillOrFault(evalueResult, evalueCard, actor, hasFocusPlayer);
            evalueResult = evalueCard;
        }

        hasFocusPlayer = actor;
        isNextTurn = true;
        enableActButton(false, false);
    }

    public void passButtonClick()
    {
        enableActButton(false, false);
        // Emptying the selection sends waitAct into its pass branch.
        clearCardToPlay();
        actor.passClick();
        isNextTurn = true;
    }

    public IEnumerator GameStart(bool loadedServer)
    {
        Debug.Log("GAme start");
        firework.Stop();
        // During the deal the pot grids use the first scale with zero cell width; play later
        // switches them to the second scale with a width of 40.
        potUIGrid.transform.localScale = SPConstant.GRID_SCALE_1;
        potTempUIGrid.transform.localScale = SPConstant.GRID_SCALE_1;
        potUIGrid.cellWidth = 0;
        potTempUIGrid.cellWidth = 0;
        potUIGrid.Reposition();

        scoreBoard.SetActive(true);
        finishButton.gameObject.SetActive(false);
        deck.shuffle();
        deck.shuffle();
        CacheUtils.plusTotalPlayed();
        // The previous round's first finisher is captured before listWinner is cleared and is
        // passed to initPlayerAndCardCache. That call's result tells whether a cached round was
        // restored.
        OfflinePlayer firstWin = listWinner.Count > 0 ? listWinner[0] : null;
        if (firstWin != null)
        {
            Debug.Log("frist winner: " + firstWin.name);
        }

        listWinner.Clear();
        bool isLoadcached = initPlayerAndCardCache(firstWin);
        BotThingkingTime = SPConstant.BotThingkingTime;
        gameOverLabel.enabled = false;
        if (playButton != null)
        {
            playButton.isEnabled = false;
        }

        potTempUIGrid.cellWidth = 0;
        potUIGrid.cellWidth = 0;

        yield return new WaitForSeconds(1f);

        // Round-robin deal: one card per player per pass, as many passes as the largest hand. A
        // player with fewer cards is skipped once they run out.
        if (!MainMenu.isDealCardNormal())
        {
            for (int i = 0; i < hasTurnPlayers.Max(p => p.getCardList().Count); i++)
            {
                foreach (OfflinePlayer p in hasTurnPlayers)
                {
                    if (p.getCardList().Count < i + 1)
                    {
                        continue;
                    }

                    NGUITools.PlaySound(dealStartCardClip);
                    p.DealCard(p.getCardList()[i]);
                    yield return new WaitForSeconds(p.isBot ? 0.05f : 0.1f);
                }
            }

            // After dealing, restored pass flags are shown again and each hand is finalized.
            for (int i = 0; i < hasTurnPlayers.Count; i++)
            {
                OfflinePlayer player = hasTurnPlayers[i];
                player.enablePassIcon(player.IsPassTurn);
                player.endDealCard();
            }
        }
        else
        {
            for (int i = 0; i < hasTurnPlayers.Count; i++)
            {
                OfflinePlayer player = hasTurnPlayers[i];
                player.enablePassIcon(player.IsPassTurn);
                foreach (OfflineCard card in player.getCardList())
                {
                    NGUITools.PlaySound(dealStartCardClip);
                    player.DealCard(card);
                    yield return new WaitForSeconds(player.isBot ? 0.05f : 0.1f);
                }

                player.endDealCard();
            }
        }

        scoreBoard.SetActive(false);
        potUIGrid.transform.localScale = SPConstant.GRID_SCALE_2;
        potTempUIGrid.transform.localScale = SPConstant.GRID_SCALE_2;
        potUIGrid.cellWidth = 40;
        potTempUIGrid.cellWidth = 40;

        //start game
        potUIGrid.onCustomSort = Compare;
        potUIGrid.onReposition = OnReposition1;
        potUIGrid.sorting = UIGrid.Sorting.Custom;
        potTempUIGrid.onCustomSort = Compare;
        potTempUIGrid.onReposition = OnReposition2;
        potTempUIGrid.sorting = UIGrid.Sorting.Custom;
        Debug.Log("end deal card");

        // A resumed pot is rebuilt by drawing its exact cards from the deck by rank and suit.
        if (evalueResult != null)
        {
            foreach (OfflineSimpleCard card in evalueResult.getSimpleCards())
            {
                OfflineCard c = deck.deal(card.getRank(), card.getSuit());
                c.showCard(true);
                c.goToPot(goToPotClip);
                potTempUIGrid.AddChild(c.transform);
                potTempUIGrid.Reposition();
                yield return new WaitForSeconds(0.1f);
            }
        }

        List<Transform> potList = potUIGrid.GetChildList();
        for (int i = 0; i < potList.Count; i++)
        {
            Transform t = potList[i];
            t.gameObject.SetActive(false);
        }

        // An instant win is checked only on a fresh deal, never on a resumed game. Only the first
        // matching player in seat order wins, and the round restarts.
        if (!isLoadcached)
        {
            bool isEndGame = false;
            List<OfflinePlayer> playerList = new List<OfflinePlayer>(hasTurnPlayers);
            for (int i = 0; i < playerList.Count; i++)
            {
                OfflinePlayer player = playerList[i];
                List<OfflineCard> sortedCards = player.getCardList();
                // Hands are sorted before checkForWinST; a non-null result is the winning set.
                sortedCards.Sort(new OfflineCardCompare());
                List<OfflineCard> winList = OfflineHandEvaluator.checkForWinST(sortedCards);
                if (winList != null)
                {
                    isEndGame = true;
                    //force dealer start new game
                    yield return new WaitForSeconds(1f);
                    if (!player.isBot)
                    {
                        firework.Play();
                        NGUITools.PlaySound(fireworkSound, 0.5f, 0.5f);
                    }

                    foreach (OfflineCard card in winList)
                    {
                        card.showCard(true);
                        player.removeCard(card, goToPotClip);
                        yield return new WaitForSeconds(0.1f);
                        potTempUIGrid.AddChild(card.transform);
                        sortedCards.Remove(card);
                    }

                    gameOverLabel.text = player.isBot ? "Game Over" : "End Game";
                    gameOverLabel.enabled = true;
                    player.getCardList().Clear();
                    hasTurnPlayers.Remove(player);
                    listWinner.Add(player);
                    StartCoroutine(player.win(MainMenu.scoreWinWhite()));
                    yield return new WaitForSeconds(3f);
                    // With one player removed, the index wraps over the smaller list; for example,
                    // 4 players become 3 and position 3 turns into 1.
                    actorPosition = (actorPosition + 1) % hasTurnPlayers.Count;
                    actor = hasTurnPlayers[actorPosition];
                    gameOverLabel.enabled = false;
                    break;
                }
            }

            if (isEndGame)
            {
                // An instant win ends the round at once and starts a fresh deal.
                Reset();
                yield return new WaitForSeconds(0.5f);
                StartCoroutine(GameStart(false));
                yield break;
            }
        }

        // On resume a human whose turn it is may pass unless they lead (the pot is empty or their
        // own); a human starting the round may not pass.
        if (isLoadcached && actor != hasFocusPlayer && evalueResult != null && !actor.isBot)
        {
            enableActButton(true, true);
        }
        else if (actor != null && !actor.isBot)
        {
            enableActButton(true, false);
        }
        else
        {
            // A bot actor starts through Update. The next line assumes actor is set by now.
            isNextTurn = true;
        }

        actor.enableFireIcon(true);
        Debug.Log("starting game..");
    }

    /// <summary>
    /// Empties hasTurnPlayers and the pot value, so GameStart must be run afterwards to refill
    /// them.
    /// </summary>
    public void Reset()
    {
        if (playButton != null)
        {
            playButton.isEnabled = false;
        }

        foreach (OfflinePlayer p in activePlayer)
        {
            p.Reset();
        }

        cardToPlayList.Clear();
        evalueResult = null;
        isNextTurn = false;
        hasTurnPlayers.Clear();
        deck.resetCard();
    }

    public void addCardToPlay(OfflineCard card)
    {
        cardToPlayList.Add(card);
        // Suggestions apply only to the first card selected while there is a pot to beat. Each
        // suggested card other than the clicked one is toggled and appended to the selection.
        if (cardToPlayList.Count == 1 && evalueResult != null)
        {
            List<OfflineCard> suggestion = OfflineSuggestionCard.getCardList(actor.getCardList(), card, evalueResult);
            if (suggestion.Count > 0)
            {
                foreach (OfflineCard c in suggestion)
                {
                    if (card.getRank() == c.getRank() && card.getSuit() == c.getSuit())
                    {
                        continue;
                    }

                    if (!c.getSelected())
                    {
                        c.pushOn();
                    }
                    else
                    {
                        c.pushOff();
                    }

                    cardToPlayList.Add(c);
                }

                Debug.Log("found suggestion cards");
            }
            else
            {
                Debug.Log("not found suggestion cards");
            }
        }

        if (playButton != null)
        {
            // Play is enabled only while checkValid accepts the selection against the current pot.
            playButton.isEnabled = OfflineHandEvaluator.checkValid(cardToPlayList, evalueResult);
        }
    }

    public void removeCardToPlay(OfflineCard card)
    {
        cardToPlayList.Remove(card);
        if (playButton != null)
        {
            playButton.isEnabled = OfflineHandEvaluator.checkValid(cardToPlayList, evalueResult);
        }
    }

    public void clearCardToPlay()
    {
        cardToPlayList.Clear();
        if (playButton != null)
        {
            playButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Adapts OfflineCardCompare to grid children for UIGrid's custom sort; each child must carry
    /// an OfflineCard.
    /// </summary>
    public int Compare(Transform a, Transform b)
    {
        OfflineCardCompare com = new OfflineCardCompare();
        OfflineCard cardA = a.GetComponent<OfflineCard>();
        OfflineCard cardB = b.GetComponent<OfflineCard>();
        return com.Compare(cardA, cardB);
    }

    void OnReposition2()
    {
        // An offset of 100 puts the newest play above the main pot; 3 cards here get depths 101,
        // 102 and 103.
        OnReposition(potTempUIGrid, 100);
    }

    void OnReposition1()
    {
        // Main pot cards get depths 1, 2, 3 and so on.
        OnReposition(potUIGrid, 0);
    }

    public void BackToMenu()
    {
        firework.Clear(true);
        MainMenu.actionUtils();
        SmartFoxConnection.Destroy();
        Context.clientGameState = ClientGameState.GS_BACK_FROM_OFFLINE;
        // Sets the client state before loading the Loading scene.
        Application.LoadLevel("Loading");
        MainMenu.hideBannerView();
    }

    public void Finish()
    {
        // Shortens the bot delay for the rest of the round; GameStart restores it.
        BotThingkingTime = 0.001f;
        finishButton.gameObject.SetActive(false);
    }

    void OnReposition(UIGrid potUIGrid, int padDeth)
    {
        List<Transform> chidList = potUIGrid.GetChildList();
        for (int i = 0; i < chidList.Count; i++)
        {
            Transform t = chidList[i];
            OfflineCard cardLinked = t.GetComponent<OfflineCard>();
            if (padDeth == 100)
            {
                cardLinked.gameObject.SetActive(true);
            }

            cardLinked.transform.localScale = Vector3.one;
            cardLinked.setDepth(padDeth + i + 1);
        }
    }
    
    public void toggleVolume()
    {
        float v = NGUITools.soundVolume;
        // Toggles between 0 and 1; any non-zero volume becomes 0.
        if (v == 0)
        {
            NGUITools.soundVolume = 1;
        }
        else
        {
            NGUITools.soundVolume = 0;
        }
        setVolumeIcon();
        
    }

    void setVolumeIcon()
    {
        float v = NGUITools.soundVolume;
        if (v == 0)
        {
            volumeOff.gameObject.SetActive(true);
            volumeOn.gameObject.SetActive(false);
        }
        else
        {
            volumeOff.gameObject.SetActive(false);
            volumeOn.gameObject.SetActive(true);
        }
    }
}
