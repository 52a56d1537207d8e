using System.Collections.Generic;
using System.Linq;
using Host;
using TienLen;
using UnityEngine;
using Xunit;

// The online Tien Len table driven as the host drives it: server events in, frames, presses and
// clicks; what it shows and sends out. You are id 1 at seat 0; bob, ann and cid sit at 1, 2, 3.
public class TienLenTests : TableTest
{
    const string Hand = "3s-3c-5d-6h-7s-8s-9c-Tc-Jd-Qh-Ks-Kh-2d";

    static string JoinRoom(string roomVars, string myVars)
    {
        return "{'event':'roomJoin','room':{'id':5,'name':'tl1','vars':{'r-gstate':1" + roomVars + "},'users':["
            + "{'id':1,'name':'you','vars':{'position':0,'chip':5000" + myVars + "}},"
            + "{'id':2,'name':'bob','vars':{'position':1,'chip':3000,'totalCard':13}},"
            + "{'id':3,'name':'ann','vars':{'position':2,'chip':2000,'totalCard':13}},"
            + "{'id':4,'name':'cid','vars':{'position':3,'chip':1000,'totalCard':13}}]}}";
    }

    static TLGameScene Table(string roomVars = "", string myVars = "")
    {
        TLGameScene scene = Open(TienLenTable.Build);
        Server(JoinRoom(roomVars, myVars));
        Engine.Run(0.1f);
        return scene;
    }

    static void Deal(string hand = Hand)
    {
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'totalCard':" + hand.Split('-').Length + "}}");
        Ext("s-dealCard", "{'data':'" + hand + "'}");
        Engine.Run(7);
    }

    // Another player's play ("7s-7c") or, with null, pass.
    static void Act(int userId, string cards)
    {
        Ext("b-user-action", "{'sfsId':" + userId + (cards == null ? "" : ",'data':'" + cards + "'") + "}");
        Engine.Run(0.5f);
    }

    static void Press(TLGameScene scene, string code)
    {
        UICamera.Press(((UITLGrid)scene.CardController.GetCardContainer(0)).GetCardList().First(c => c.GetRankSuit() == code).gameObject);
        Engine.Frame();
    }

    static new void Click(string name)
    {
        TableTest.Click("TienLen/" + name);
    }

    static new string Shown(string path)
    {
        return TableTest.Shown("TienLen/" + path);
    }

    static string Cards(string grid)
    {
        return string.Join(" ", Sprites("TienLen/" + grid + "/Card"));
    }

    static string Raised(TLGameScene scene)
    {
        return string.Join(" ", ((UITLGrid)scene.CardController.GetCardContainer(0)).GetCardList().Where(c => c.isSelected).Select(c => c.GetRankSuit()));
    }

    static float Timer(int seat)
    {
        return Program.Find("TienLen/Seat" + seat + "/Thinking").GetComponent<UISprite>().fillAmount;
    }

    static string Backs(int seat)
    {
        return Cards("Seat" + seat + "/Cards").Split(' ').Count(s => s == "card_back").ToString();
    }

    [Fact]
    public void JoinRepaintsHandCountsLastTwoPlaysAndTheActorsTimer()
    {
        Table(",'r-actorId':2,'r-ettime':" + EndTime(5) + ",'r-hCards':'3s-3c;9h-9d'", ",'totalCard':3,'listCard':'4s-Th-2h'");
        Assert.Equal("4s Th 2h", Cards("Seat0/Cards"));
        Assert.Equal("13", Backs(1));
        Assert.Equal("9h 9d", Cards("History1"));
        Assert.Equal("3s 3c", Cards("History2"));
        Assert.InRange(Timer(1), 0.4f, 0.6f);
        Assert.Equal(0f, Timer(0));
        Assert.Equal(new[] { "c-ready {}" }, Sent());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DealGivesYouThirteenFacesAndTheOthersBacks()
    {
        Table();
        Deal();
        Assert.Equal(Hand.Replace('-', ' '), Cards("Seat0/Cards"));
        Assert.Equal("13", Backs(1));
        Assert.Equal("13", Backs(3));
        Assert.Equal("button enabled", Shown("Sort"));
        Assert.Null(Shown("Deck/Card(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RotationRunsTheTimerAndAtYourTimeoutPasses()
    {
        Table();
        Deal();
        Turn(2, 1);
        Engine.Run(2);
        Assert.Equal(new[] { "c-ready {}" }, Sent());
        Turn(2);
        Assert.Null(Shown("Play"));
        Engine.Run(1);
        Assert.InRange(Timer(1), 0.8f, 0.95f);
        Act(2, "2h");
        Turn(1, 3);
        Assert.Equal("button disabled", Shown("Play"));
        Assert.Equal("button enabled", Shown("Pass"));
        Engine.Run(4);
        Assert.Equal("b-user-action {}", Sent().Last());
        Assert.Equal("\"Pass\"", Shown("Seat0/Fold"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SelectionIsCompletedBySuggestionAndPlayOnlyForAPlayThatBeatsTheTable()
    {
        TLGameScene scene = Table();
        Deal();
        Act(2, "7c-7h");
        Turn(1);
        Press(scene, "3s");
        Assert.Equal("button disabled", Shown("Play"));
        Press(scene, "3s");
        Press(scene, "Ks");
        Assert.Equal("Ks Kh", Raised(scene));
        Assert.Equal("button enabled", Shown("Play"));
        Press(scene, "Kh");
        Assert.Equal("button disabled", Shown("Play"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlaySendsTheCardsToTheHistoryAndPassShowsYourFold()
    {
        TLGameScene scene = Table();
        Deal();
        Turn(1);
        Press(scene, "7s");
        Press(scene, "8s");
        Press(scene, "9c");
        Click("Play");
        Assert.Equal("b-user-action {\"data\":\"7s-8s-9c\"}", Sent().Last());
        Assert.Equal("7s 8s 9c", Cards("History1"));
        Assert.Equal("3s 3c 5d 6h Tc Jd Qh Ks Kh 2d", Cards("Seat0/Cards"));

        Act(2, "Ts-Jh-Qd");
        Turn(1);
        Click("Pass");
        Assert.Equal("b-user-action {}", Sent().Last());
        Assert.Equal("\"Pass\"", Shown("Seat0/Fold"));
        Assert.Null(Shown("Pass"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HintRaisesTheLowestCardsThatBeatTheTable()
    {
        TLGameScene scene = Table();
        Deal();
        Act(2, "9h");
        Turn(1);
        Click("Hint");
        Assert.Equal("Tc", Raised(scene));
        Assert.Equal("button enabled", Shown("Play"));
        Act(3, "5c-5h");
        Turn(1);
        Click("Hint");
        Assert.Equal("Ks Kh", Raised(scene));
    }

    [Fact]
    public void HintFindsARunPastAPairInIt()
    {
        TLGameScene scene = Table();
        Deal("3s-4c-5d-Qh-Ks-Kh-Ah");
        Act(2, "Qc-Kd-Ad");
        Turn(1);
        Click("Hint");
        Assert.Equal("Qh Ks Ah", Raised(scene));
    }

    [Fact]
    public void SortCyclesRankStraightsAndPairs()
    {
        Table();
        Deal("Kh-3s-9c-Ks-7s-8s-3c");
        Assert.Equal("3s 3c 7s 8s 9c Ks Kh", Order());
        Click("Sort");
        Engine.Run(0.5f);
        Assert.Equal("7s 8s 9c 3s 3c Ks Kh", Order());
        Click("Sort");
        Engine.Run(0.5f);
        Assert.Equal("3s 3c Ks Kh 7s 8s 9c", Order());
        Click("Sort");
        Engine.Run(0.5f);
        Assert.Equal("3s 3c 7s 8s 9c Ks Kh", Order());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SortWorksAfterAJoinWithoutADeal()
    {
        Table(",'r-actorId':1,'r-ettime':" + EndTime(9) + ",'r-hCards':'4h'", ",'totalCard':7,'listCard':'Kh-3s-9c-Ks-7s-8s-3c'");
        Ext("s-actorRotated");
        Click("Sort");
        Engine.Run(0.5f);
        Assert.Equal("7s 8s 9c 3s 3c Ks Kh", Order());
    }

    // The hand left to right, by where the cards are laid out.
    static string Order()
    {
        return string.Join(" ", Program.Find("TienLen/Seat0/Cards").transform.Cast<Transform>()
            .OrderBy(t => t.localPosition.x).Select(t => t.GetComponent<TLCard>().GetRankSuit()));
    }

    [Fact]
    public void AnotherPlayersPlayFliesToTheCentreAndTheirPassShowsTheirFold()
    {
        Table();
        Deal();
        Act(2, "9h-9d");
        Assert.Equal("9h 9d", Cards("History1"));
        Assert.Equal("11", Backs(1));
        Act(3, "Jc-Js");
        Assert.Equal("Jc Js", Cards("History1"));
        Assert.Equal("9h 9d", Cards("History2"));
        Act(4, null);
        Assert.Equal("\"Pass\"", Shown("Seat3/Fold"));

        // A play that comes while the last one still flies reaches the centre too (the first
        // finished from the room's history).
        Ext("b-user-action", "{'sfsId':2,'data':'Qc-Qs'}");
        Server("{'event':'roomVariablesUpdate','vars':{'r-hCards':'Jc-Js;Qc-Qs'}}");
        Act(3, "Kd-Kh");
        Assert.Equal("Qc Qs", Cards("History2"));
        Assert.Equal("Kd Kh", Cards("History1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NewRoundClearsTheCentreAndTheFoldsAndTheLeaderCannotPass()
    {
        TLGameScene scene = Table();
        Deal();
        Act(2, "9h");
        Act(3, null);
        Ext("s-resetCycle");
        Assert.Equal("", Cards("History1"));
        Assert.Null(Shown("Seat2/Fold"));
        Turn(1);
        Assert.Null(Shown("Pass"));
        Press(scene, "3s");
        Assert.Equal("button enabled", Shown("Play"));
        Assert.Equal("button disabled", Shown("Pass"));
    }

    [Fact]
    public void ChoppingATwoIsPlayableAndItsPunishMovesChipsAndSubPunishMarksTheFault()
    {
        TLGameScene scene = Table();
        Deal("3s-3c-4s-4c-5d-5h-7s-8s-9c-Tc-Jd-Qh-2d");
        Act(2, "2h");
        Turn(1);
        Press(scene, "4c");
        Assert.Equal("3s 3c 4s 4c 5d 5h", Raised(scene));
        Click("Play");
        Assert.Equal("b-user-action {\"data\":\"3s-3c-4s-4c-5d-5h\"}", Sent().Last());
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'chip':5400}}");
        Server("{'event':'userVariablesUpdate','user':2,'vars':{'chip':2600}}");
        Ext("s-punish", "{'sfsPunisherId':1,'sfsActorId':2,'punish':1,'chip':400}");
        Ext("s-punish", "{'sfsPunisherId':1,'sfsActorId':2,'punish':1,'chip':400}");
        Assert.Equal("\"5,400\"", Shown("Seat0/Avatar/Chip"));
        Assert.Equal("\"2,600\"", Shown("Seat1/Avatar/Chip"));
        Engine.Run(4.5f);
        Ext("s-sub-punish", "{'sfsPunisherId':4,'sfsActorId':2}");
        Assert.Equal("\"Fault\"", Shown("Seat3/Fault"));
        Assert.Null(Shown("Seat1/Fault"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EndGameShowsWinnersChipsOnlyThenSendsReady()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'endGameType':0,'data':[{'sfsId':1,'chip':900},{'sfsId':2,'chip':-300},{'sfsId':3,'chip':-600}]}");
        Assert.Equal("\"+900\"", Shown("Seat0/FlyText"));
        Assert.Null(Shown("Seat1/FlyText"));
        Assert.Null(Shown("Sort"));
        Engine.Run(3.5f);
        Assert.Equal("c-ready {}", Sent().Last());
        Assert.Equal("", Cards("Seat0/Cards"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void InstantWinShowsTheWinnersCards()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'endGameType':13,'endGameCards':'2s-2c-2d-2h','data':[{'sfsId':3,'chip':1200},{'sfsId':1,'chip':-400}]}");
        Assert.Equal("2s 2c 2d 2h", Cards("History1"));
        Assert.Equal("\"+1,200\"", Shown("Seat2/FlyText"));
        Assert.Equal("\"Instant win\"", Shown("Seat2/Message/Text"));
        Engine.Run(6);
        Assert.Equal("c-ready {}", Sent().Last());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void YourInstantWinShowsItsText()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'endGameType':13,'endGameCards':'2s-2c-2d-2h','data':[{'sfsId':1,'chip':1200}]}");
        Assert.Equal("\"Instant win!\"", Shown("InstantWin/Text"));
    }

    [Fact]
    public void ALeavingPlayersCardsAreRemoved()
    {
        Table();
        Deal();
        Server("{'event':'userExitRoom','user':3}");
        Assert.Equal("", Cards("Seat2/Cards"));
        Assert.Equal("13", Backs(1));
        Assert.Null(Shown("Seat2/Avatar/Name"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SitDownReplyTurnsTheSeatsAroundYou()
    {
        Table();
        SitDownTurnsTheSeats("TienLen");
    }

    // Rules: after a rejoin the last play is still the one to beat.
    [Fact]
    public void AfterRejoinOnlyAPlayThatBeatsTheLastPlayEnablesPlay()
    {
        TLGameScene scene = Table(",'r-actorId':1,'r-ettime':" + EndTime(9) + ",'r-hCards':'9h-9d'", ",'totalCard':4,'listCard':'5s-5c-Ts-Td'");
        Ext("s-actorRotated");
        Press(scene, "5s");
        Press(scene, "5c");
        Assert.Equal("button disabled", Shown("Play"));
        Assert.Equal("button enabled", Shown("Pass"));
        Press(scene, "5s");
        Press(scene, "5c");
        Press(scene, "Ts");
        Assert.Equal("Ts Td", Raised(scene));
        Assert.Equal("button enabled", Shown("Play"));
    }

    // Rules: a pair of the same rank only beats with the higher top suit; the suggestion must not
    // offer the lower one.
    [Fact]
    public void ASameRankPairWithALowerSuitIsNeitherSuggestedNorPlayable()
    {
        TLGameScene scene = Table();
        Deal("7s-7d-8s-9c-Jd-Qh-Ks-Kh-2d-2s-4c-4d-5h");
        Act(2, "7c-7h");
        Turn(1);
        Press(scene, "7s");
        Assert.Equal("7s", Raised(scene));
        Assert.Equal("button disabled", Shown("Play"));
        Press(scene, "7d");
        Assert.Equal("button disabled", Shown("Play"));
        Click("Hint");
        Assert.Equal("Ks Kh", Raised(scene));
    }

    // Rules: a straight beats by its top card; a tap does not raise one whose top loses on suit,
    // and the hint takes the higher card of that rank.
    [Fact]
    public void AStraightWhoseTopLosesOnSuitIsNotSuggestedAndTheHintTakesTheHigherTop()
    {
        TLGameScene scene = Table();
        Deal("5s-5c-6s-6c-7s-7c-8s-8c-Jh-Qh-Ks-Kh-2s");
        Act(2, "Jd-Qd-Kc");
        Turn(1);
        Press(scene, "Jh");
        Assert.Equal("Jh", Raised(scene));
        Press(scene, "Jh");
        Click("Hint");
        Assert.Equal("Jh Qh Kh", Raised(scene));
        Assert.Equal("button enabled", Shown("Play"));
    }

    // Rules: a run of pairs is beaten by a run of as many pairs.
    [Fact]
    public void HintAgainstFourPairsRaisesFourPairs()
    {
        TLGameScene scene = Table();
        Deal("5s-5c-6s-6c-7s-7c-8s-8c-Jh-Qh-Ks-Kh-2s");
        Act(2, "3s-3c-4h-4d-5h-5d-6h-6d");
        Turn(1);
        Click("Hint");
        Assert.Equal("5s 5c 6s 6c 7s 7c 8s 8c", Raised(scene));
        Assert.Equal("button enabled", Shown("Play"));
    }

    // Rules: six pairs, and four 2s beside a lower four, win at once.
    [Fact]
    public void InstantWinFindsSixPairsAndFourTwosBesideALowerFour()
    {
        Engine.Reset();
        Assert.Equal(12, TLHandEvaluator.checkForWinST(MakeCards("3s-3c-5s-5c-7s-7c-9s-9c-Js-Jc-Ks-Kc-Ad")).Count);
        Assert.Equal("2s 2c 2d 2h", string.Join(" ", TLHandEvaluator.checkForWinST(MakeCards("5s-5c-5d-5h-7s-9c-Jd-Kh-Ad-2s-2c-2d-2h"))
            .OrderBy(c => c.SuitCode).Select(c => c.GetRankSuit())));
    }

    // Rules: chops of 2s and the same-size comparison by the top card.
    [Fact]
    public void HandEvaluatorChopsTwosAndComparesByTheTopCard()
    {
        Assert.True(Beats("3s-3c-4s-4c-5d-5h", "2h"));
        Assert.False(Beats("3s-3c-4s-4c-5d-5h", "2s-2h"));
        Assert.True(Beats("3s-3c-4s-4c-5d-5h-6s-6c", "2s-2h"));
        Assert.True(Beats("9s-9c-9d-9h", "2s-2h"));
        Assert.True(Beats("8s-9s-Th", "8h-9h-Ts"));
        Assert.False(Beats("8s-9s-Ts-Js", "8h-9h-Th"));
        Assert.False(Beats("Js-Qs-Ks-As-2s", "3h"));
        Assert.False(Beats("7s-9s", null));
    }

    static bool Beats(string play, string table)
    {
        Engine.Reset();
        TLEvalueResult toBeat = table == null ? null : TLHandEvaluator.getEvalueCard(MakeCards(table));
        return TLHandEvaluator.CheckValid(MakeCards(play), toBeat);
    }

    static List<TLCard> MakeCards(string codes)
    {
        List<TLCard> cards = new List<TLCard>();
        foreach (string code in codes.Split('-'))
        {
            TLCard card = new GameObject(code).AddComponent<TLCard>();
            card.sprite = card.gameObject.AddComponent<UISprite>();
            card.SetCard(code);
            cards.Add(card);
        }
        return cards;
    }
}
