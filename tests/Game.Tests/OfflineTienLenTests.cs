using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using JokerEnum;
using Sfs2X;
using Sfs2X.Requests;
using SouthernPoker;
using UnityEngine;
using Xunit;

// Offline Tien Len driven as the host drives it: the scene built, frames run, NGUI presses and clicks.
public class OfflineTienLenTests : IDisposable
{
    private readonly string prefs = TableTest.FreshPrefs("offline-tl");
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();
    private OfflineTable table;
    private OfflinePlayer[] seats;

    public OfflineTienLenTests()
    {
        Console.SetOut(log);
        NGUITools.soundVolume = 1;
        SPConstant.BotThingkingTime = 1f;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    private void Start(bool resume = false)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(3);
        SPConstant.RESUME = resume;
        table = OfflineTienLenTable.Build();
        seats = Get<OfflinePlayer[]>(table, "activePlayer");
    }

    // A saved game as CacheUtils writes it: "seat,nick,passed,cards" per seat still playing.
    private void Resume(string info, string actor, int actorPosition, string focus, string pot)
    {
        Engine.Reset();
        File.Delete(prefs);
        PlayerPrefs.SetString("p1-info", info);
        PlayerPrefs.SetString("p1-actor-name", actor);
        PlayerPrefs.SetInt("p1-pos", actorPosition);
        PlayerPrefs.SetString("p1-focus-name", focus);
        PlayerPrefs.SetString("p1-evalue", pot);
        Start(true);
        Dealt();
    }

    // Runs until the deal is over and the first player is on turn.
    private void Dealt()
    {
        log.GetStringBuilder().Clear();
        RunUntil(() => log.ToString().Contains("starting game.."));
    }

    private static T Get<T>(object o, string field)
    {
        for (Type t = o.GetType(); ; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                return (T)f.GetValue(o);
            }
        }
    }

    private string Hand(int seat)
    {
        return string.Join(" ", seats[seat].getCardList().Select(c => c.toCacheString()));
    }

    private string Pot()
    {
        return string.Join(" ", Get<UIGrid>(table, "potTempUIGrid").GetChildList().Select(t => t.GetComponent<OfflineCard>().toCacheString()));
    }

    private OfflineCard Card(string name)
    {
        return seats[0].getCardList().First(c => c.toCacheString() == name);
    }

    private void Press(string card)
    {
        UICamera.Press(Card(card).gameObject);
        Engine.Run(0.2f);
    }

    private void Click(string path)
    {
        UICamera.Click(Program.Find(path));
        Engine.Frame();
    }

    private static bool Shown(string path)
    {
        return Program.Find(path).activeInHierarchy;
    }

    private static bool PlayEnabled()
    {
        return Program.Find("OfflineTable/Play").GetComponent<UIButton>().isEnabled;
    }

    private static void RunUntil(Func<bool> done, float seconds = 30)
    {
        for (float t = 0; t < seconds && !done(); t += Engine.FrameTime)
        {
            Engine.Frame();
        }
        Assert.True(done(), "timed out");
    }

    private static List<OfflineCard> Cards(string cards)
    {
        Engine.Reset();
        return cards.Split(' ').Select(s =>
        {
            OfflineCard c = new GameObject(s).AddComponent<OfflineCard>();
            c.init(OfflineBaseCard.GetSuitBySymbol(s.Substring(1)), OfflineBaseCard.GetRankBySymbol(s.Substring(0, 1)));
            return c;
        }).ToList();
    }

    [Fact]
    public void NewGameDealsThirteenEachAndYouLead()
    {
        Start();
        Dealt();
        Assert.All(seats, s => Assert.Equal(13, s.getCardList().Count));
        Assert.Equal(52, seats.SelectMany(s => s.getCardList()).Distinct().Count());
        Assert.Same(seats[0], table.getActor());
        Assert.True(Shown("OfflineTable/Play") && Shown("OfflineTable/Players/Player0/Turn"));
        Assert.False(Shown("OfflineTable/Pass"));
    }

    [Fact]
    public void PressRaisesSuggestsAndEnablesPlayOnlyForABeatingSelection()
    {
        Resume("0,You,False,3s-7s-7h-9d@1,Bot1,False,4s-6s@2,Bot2,False,4c-6c@3,Bot3,False,4d-6d", "You", 0, "Bot1", "1,5s-5c");
        Press("7s");
        Assert.True(Card("7h").getSelected(), "the pair is suggested");
        Assert.Equal(25f, Card("7h").transform.localPosition.y);
        Assert.True(PlayEnabled());
        Press("7h");
        Assert.Equal(0f, Card("7h").transform.localPosition.y);
        Assert.False(PlayEnabled());
    }

    [Fact]
    public void PlayMovesTheTurnOnAndYouCannotPassWhenLeading()
    {
        Start();
        Dealt();
        Assert.False(Shown("OfflineTable/Pass"));
        string lowest = Hand(0).Split(' ')[0];
        Press(lowest);
        Click("OfflineTable/Play");
        Engine.Run(0.5f);
        Assert.Equal(lowest, Pot());
        Assert.Equal(12, seats[0].getCardList().Count);
        Assert.Same(seats[1], table.getActor());
        Assert.False(Shown("OfflineTable/Play"));
    }

    [Fact]
    public void PassShowsTheMarkerAndSkipsYouUntilTheTrickEnds()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,9d@2,Bot2,False,5c-7c@3,Bot3,False,6d-8h", "Bot1", 1, "Bot1", "");
        RunUntil(() => Shown("OfflineTable/Pass"));
        Assert.Equal("9d", Pot());
        Click("OfflineTable/Pass");
        Assert.True(Shown("OfflineTable/Players/Player0/Pass"));
        Assert.False(Shown("OfflineTable/Play"));
        RunUntil(() => Shown("OfflineTable/Play"));
        Assert.False(seats[0].IsPassTurn);
        Assert.NotEqual("9d", Pot());
    }

    [Fact]
    public void BotsAnswerInTurnAndTheTrickWinnerLeadsFreely()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,Ks-5h-6h-8c-9c-Jd@2,Bot2,False,As-3c-5d-7d-9s-Js@3,Bot3,False,4h-6c-8d-Th-Qs-Kd", "Bot2", 2, "Bot1", "0,Qh");
        RunUntil(() => Pot() == "As");
        RunUntil(() => Shown("OfflineTable/Pass"));
        Click("OfflineTable/Pass");
        RunUntil(() => seats[2].getCardList().Count < 5);
        Engine.Run(0.5f);
        Assert.NotEqual("", Pot());
        Assert.DoesNotContain("As", Pot());
        Assert.Same(seats[2], Get<OfflinePlayer>(table, "hasFocusPlayer"));
    }

    [Fact]
    public void ChoppingATwoScoresForTheChopperAndAgainstThePlayerChopped()
    {
        Resume("0,You,False,5s-5c-5d-5h-9c@1,Bot1,False,3c-4c@2,Bot2,False,3d-4d@3,Bot3,False,3h-4h", "You", 0, "Bot1", "0,2s");
        Press("5s");
        Assert.Equal(4, seats[0].getCardList().Count(c => c.getSelected()));
        Click("OfflineTable/Play");
        Assert.Equal(3, seats[0].score);
        Assert.Equal(-3, seats[1].score);

        Resume("0,You,False,3s-4s@1,Bot1,False,6s-6c-6d-6h-3c@2,Bot2,False,3d-4d@3,Bot3,False,3h-4h", "Bot1", 1, "You", "0,2h");
        RunUntil(() => Pot() == "6s 6c 6d 6h");
        Assert.Equal(3, seats[1].score);
        Assert.Equal(-3, seats[0].score);
    }

    [Fact]
    public void FourTwosDealtWinAtOnceAndTheRoundIsDealtAgain()
    {
        Start();
        List<OfflineCard> winner = seats[2].getCardList();
        foreach (OfflinePlayer other in seats.Where(s => s != seats[2]))
        {
            List<OfflineCard> hand = other.getCardList();
            for (int i = 0; i < hand.Count; i++)
            {
                int j = winner.FindIndex(c => c.getRank() != OfflineBaseCard.DEUCE);
                if (hand[i].getRank() == OfflineBaseCard.DEUCE && j >= 0)
                {
                    OfflineCard two = hand[i];
                    hand[i] = winner[j];
                    winner[j] = two;
                }
            }
        }
        RunUntil(() => Pot() == "2s 2c 2d 2h");
        Assert.Equal("Game Over", Get<UILabel>(table, "gameOverLabel").text);
        Assert.Equal(7, seats[2].score);
        RunUntil(() => seats.All(s => s.getCardList().Count == 13) && Pot() == "");
    }

    [Fact]
    public void PlayersGoOutForThreeTwoOneAndTheLoserPaysForHisTwos()
    {
        Resume("0,You,False,2h@1,Bot1,False,3s@2,Bot2,False,4c@3,Bot3,False,5d-2s", "You", 0, "You", "");
        Press("2h");
        Click("OfflineTable/Play");
        Engine.Run(0.5f);
        Assert.True(Shown("OfflineTable/Finish"));
        Click("OfflineTable/Finish");
        RunUntil(() => Get<UILabel>(table, "gameOverLabel").text == "Game End");
        Assert.Contains("getInterstitialAd().IsLoaded()", log.ToString());
        RunUntil(() => Get<UILabel>(table, "gameOverLabel").text == "New Game");
        Assert.Equal(new[] { 3, 2, 2, -1 }, seats.Select(s => s.score));
        RunUntil(() => seats.All(s => s.getCardList().Count == 13));
    }

    [Fact]
    public void AResumedGameGoesOnAtTheSavedTurnWithTheSavedHandsPotAndScores()
    {
        Start();
        Dealt();
        Press(Hand(0).Split(' ')[0]);
        Click("OfflineTable/Play");
        RunUntil(() => Shown("OfflineTable/Play"));
        string saved = PlayerPrefs.GetString("p1-info");
        string actor = PlayerPrefs.GetString("p1-actor-name");
        string pot = PlayerPrefs.GetString("p1-evalue");
        int[] scores = seats.Select(s => PlayerPrefs.GetInt(s.name, 0)).ToArray();

        Start(true);
        Dealt();
        foreach (string entry in saved.Split('@'))
        {
            string[] f = entry.Split(',');
            Assert.Equal(f[3].Split('-').OrderBy(c => c), Hand(int.Parse(f[0])).Split(' ').OrderBy(c => c));
        }
        Assert.Equal(actor, table.getActor().getNickName());
        Assert.Equal(pot.Substring(2).Replace('-', ' '), Pot());
        Assert.Equal(scores, seats.Select(s => s.score));
    }

    [Fact]
    public void VolumeTogglesTheServerIsPingedAndBackLoadsTheMenuAndHidesTheBanner()
    {
        Start();
        SmartFox sfs = new SmartFox();
        sfs.LogIn(1, "me");
        SmartFoxConnection.Connection = sfs;
        Engine.Run(VPConfigUtils.PINGPONG_TIME - 1);
        Assert.Single(sfs.Sent, r => ((ExtensionRequest)r).Cmd == CommonCmdTags.PINGV2);
        Click("OfflineTable/Volume");
        Assert.Equal(0f, NGUITools.soundVolume);
        Assert.True(Shown("OfflineTable/Volume/Off") && !Shown("OfflineTable/Volume/On"));
        Click("OfflineTable/Volume");
        Assert.Equal(1f, NGUITools.soundVolume);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("Loading", Engine.LoadedLevel);
        Assert.Equal(ClientGameState.GS_BACK_FROM_OFFLINE, Context.clientGameState);
        Assert.Null(SmartFoxConnection.Connection);
        Assert.Contains("ads: banner hidden", log.ToString());
    }

    [Fact]
    public void TheDealIsHeardUnlessTheVolumeButtonMutesIt()
    {
        Start();
        Dealt();
        Assert.Contains("sound dealStartCard", log.ToString());
        Start();
        Click("OfflineTable/Volume");
        Dealt();
        Assert.DoesNotContain("sound", log.ToString());
    }

    [Fact]
    public void TheBannerLoadsAndMovesThePlaceholderAndEverySecondExitShowsTheInterstitial()
    {
        Start();
        Engine.Run(0.1f);
        Assert.Contains("ads: banner shown", log.ToString());
        Assert.Equal(SPConstant.AppBannerTopPos, Get<Transform>(table, "AppTopBanner").localPosition);
        Click("OfflineTable/Back");
        Click("OfflineTable/Back");
        Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("ads: interstitial shown"));
    }

    [Fact]
    public void SixPairsAndAFourOfTwosBehindAnotherFourAreInstantWins()
    {
        Assert.Equal(12, OfflineHandEvaluator.checkForWinST(Cards("3s 3c 5s 5c 7s 7c 9s 9c Js Jc Ks Kc Ad")).Count);
        Assert.Equal(4, OfflineHandEvaluator.checkForWinST(Cards("5s 5c 5d 5h 2s 2c 2d 2h 7s 9c Jd Kh Ad")).Count);
        Assert.Null(OfflineHandEvaluator.checkForWinST(Cards("5s 5c 5d 5h 6s 2c 2d 2h 7s 9c Jd Kh Ad")));
    }

    [Fact]
    public void APassedPlayerWhoCanChopTheRunGetsATurn()
    {
        Resume("0,You,True,6s-6c-7s-7c-8s-8c-9s-9c-3d@1,Bot1,False,Ts-Jh@3,Bot3,False,4h-5h", "Bot3", 2, "Bot1", "5,3s-3c-4s-4c-5s-5c");
        RunUntil(() => Shown("OfflineTable/Pass"), 5);
        Press("6s");
        Press("9s");
        Press("9c");
        Click("OfflineTable/Play");
        Assert.Equal(7, seats[0].score);
        Assert.Equal(-7, seats[1].score);
    }

    [Fact]
    public void AResumedHandIsNotTakenForAnInstantWinAgain()
    {
        Resume("0,You,False,3s-3c-3d-3h-9c@1,Bot1,False,4s-6s@2,Bot2,False,4c-6c@3,Bot3,False,4d-6d", "You", 0, "You", "");
        Assert.True(Shown("OfflineTable/Play"));
        Assert.Equal(0, seats[0].score);
    }

    [Fact]
    public void SavingKeepsTheHandAndForgetsAFinishedTricksPot()
    {
        Resume("0,You,False,7s-7h-9d@1,Bot1,False,4s-6s@2,Bot2,False,4c-6c@3,Bot3,False,4d-6d", "You", 0, "Bot1", "1,5s-5c");
        Press("7s");
        Click("OfflineTable/Play");
        Assert.Equal(3, seats[0].getCardList().Count);
        Engine.Run(0.5f);
        Assert.Equal("0,You,False,9d", PlayerPrefs.GetString("p1-info").Split('@')[0]);
        CacheUtils.save(seats, table.getHasTurnPlayers(), seats[1], null, 1, seats[1], new List<OfflinePlayer>());
        Assert.Null(CacheUtils.getEvalueResult());
    }

    [Fact]
    public void ASelectedCardIsUnselectedWhenTheDeckIsResetForTheNextRound()
    {
        Start();
        Dealt();
        OfflineCard card = seats[0].getCardList()[0];
        Press(card.toCacheString());
        table.Reset();
        Assert.False(card.getSelected());
    }

    [Fact]
    public void YouCannotPassWhenLeadingAfterTheTrickWinnerWentOut()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,5c-7c@2,Bot2,False,6d-8h@3,Bot3,False,9d", "Bot3", 3, "Bot3", "");
        RunUntil(() => Shown("OfflineTable/Pass"));
        Click("OfflineTable/Pass");
        RunUntil(() => Shown("OfflineTable/Play"));
        Assert.False(Shown("OfflineTable/Pass"));
    }

    [Fact]
    public void AResumedLeaderCannotPass()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,5c", "You", 0, "You", "");
        Assert.False(Shown("OfflineTable/Pass"));
        Resume("0,You,False,3s-4d@1,Bot1,False,5c", "You", 0, "Bot2", "");
        Assert.False(Shown("OfflineTable/Pass"));
    }

    [Fact]
    public void APassedPlayerWhoChopsLeadsTheNextTrick()
    {
        Resume("0,You,True,3d-4d@1,Bot1,True,5s-5c-6s-6c-7s-7c-8s-8c-Kd@3,Bot3,False,3h-9h", "Bot1", 1, "Bot3", "0,2h");
        RunUntil(() => seats[3].IsPassTurn);
        Engine.Run(0.5f);
        Assert.Same(seats[1], table.getActor());
    }

    [Fact]
    public void TheSaveAfterYourPlayNamesTheNextPlayerToAct()
    {
        Resume("0,You,False,7s-7h-9d@1,Bot1,True,4s-6s", "You", 0, "Bot2", "1,5s-5c");
        Press("7s");
        Click("OfflineTable/Play");
        Engine.Run(1f);
        Start(true);
        Dealt();
        Assert.Equal("", Pot());
    }

    [Fact]
    public void TheScoresOfAFinishedGameAreSaved()
    {
        Resume("0,You,False,3s@1,Bot1,False,2h", "You", 0, "You", "");
        Press("3s");
        Click("OfflineTable/Play");
        RunUntil(() => Get<UILabel>(table, "gameOverLabel").text == "New Game");
        Assert.Equal(new[] { 3, -2, 0, 0 }, seats.Select(s => PlayerPrefs.GetInt(s.name, 0)));
    }

    [Fact]
    public void AResumeKeepsTheOrderInWhichPlayersWentOut()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,5c-7c@2,Bot2,False,Kd@3,Bot3,False,9d", "Bot3", 3, "Bot3", "");
        RunUntil(() => Shown("OfflineTable/Pass"));
        Click("OfflineTable/Pass");
        RunUntil(() => seats[2].getCardList().Count == 0);
        Engine.Run(1f);
        Start(true);
        Dealt();
        Assert.Equal(new[] { seats[3], seats[2] }, Get<List<OfflinePlayer>>(table, "listWinner"));
    }

    [Fact]
    public void AResumedSaveWithAnEmptyHandRestoresEverySeat()
    {
        Resume("0,You,False,@1,Bot1,False,5c-7c@2,Bot2,False,9d@3,Bot3,False,6d-8h", "Bot1", 0, "You", "");
        Assert.True(Shown("OfflineTable/Finish"));
        Assert.Equal("9d", Hand(2));
        Assert.Equal("6d 8h", Hand(3));
        Assert.Equal(3, table.getHasTurnPlayers().Count);
    }

    [Fact]
    public void ABotAnswersAPairWithAHigherPairWithoutAHeart()
    {
        Resume("0,You,False,3s-4d@1,Bot1,False,9s-9c-Kd@2,Bot2,False,5c-7c@3,Bot3,False,6d-8h", "Bot1", 1, "You", "1,7s-7d");
        RunUntil(() => Pot() == "9s 9c", 5);
    }

    [Fact]
    public void PressSuggestsAStraightAcrossARepeatedRank()
    {
        Resume("0,You,False,4s-5s-5h-6s-9d@1,Bot1,False,Ts-Jh@2,Bot2,False,5c-7c@3,Bot3,False,6d-8h", "You", 0, "Bot3", "4,3c-4c-5d");
        Press("4s");
        Assert.True(Card("5s").getSelected() && Card("6s").getSelected(), "the straight is suggested");
        Assert.True(PlayEnabled());
    }
}
