using System.Collections.Generic;
using System.Linq;
using Host;
using Sam;
using UnityEngine;
using Xunit;

// The Sam table driven as the host drives it: server events in, frames, presses and clicks; what it shows and sends out.
public class SamTests : TableTest
{
    const string Hand = "3s-3h-4d-5c-6s-8h-9d-Js-Ah-2c";

    // Joined with you (id 1), bob (2), ann (3) and cid (4) on seats 0..3; `mine` is your hand in your user variable.
    static SAMGameScene Table(string mine = "", int others = 0, string history = null)
    {
        SAMGameScene scene = Open(SamTable.Build);
        int count = mine == "" ? 0 : mine.Split('-').Length;
        Server("{'event':'roomJoin','room':{'id':9,'name':'sam1','vars':{" + (history == null ? "" : "'r-hCards':'" + history + "'") + "},'users':["
            + "{'id':1,'name':'you','vars':{'position':0,'chip':5000,'totalCard':" + count + ",'listCard':'" + mine + "'}},"
            + "{'id':2,'name':'bob','vars':{'position':1,'chip':3000,'totalCard':" + others + "}},"
            + "{'id':3,'name':'ann','vars':{'position':2,'chip':2000,'totalCard':" + others + "}},"
            + "{'id':4,'name':'cid','vars':{'position':3,'chip':1000,'totalCard':" + others + "}}]}}");
        Engine.Run(0.1f);
        return scene;
    }

    static void Deal(string mine = Hand)
    {
        for (int id = 1; id <= 4; id++)
        {
            Server("{'event':'userVariablesUpdate','user':" + id + ",'vars':{'totalCard':10}}");
        }
        Ext("s-dealCard", "{'data':'" + mine + "'}");
        Engine.Run(6);
    }

    static void Act(int id, string cards = null)
    {
        Ext("b-user-action", "{'sfsId':" + id + (cards == null ? "" : ",'data':'" + cards + "'") + "}");
        Engine.Run(1);
    }

    static void Press(int index)
    {
        UICamera.Press(Program.Find("Sam/Seat0/Cards").transform.GetChild(index).gameObject);
        Engine.Frame();
    }

    static new void Click(string path)
    {
        TableTest.Click("Sam/" + path);
    }

    static new string Shown(string path)
    {
        return TableTest.Shown("Sam/" + path);
    }

    static List<string> Cards(string grid)
    {
        return Sprites("Sam/" + grid + "/Card");
    }

    // Your hand in the order the grid lays it out.
    static string Laid(SAMGameScene scene)
    {
        return string.Join("-", scene.CardController.GetCardContainer(0).GetChildList().Select(t => t.GetComponent<SAMCard>().GetRankSuit()));
    }

    static string Codes(List<SAMCard> cards)
    {
        return string.Join("-", cards.Select(c => c.GetRankSuit()));
    }

    static List<SAMCard> Make(string codes)
    {
        return codes.Split('-').Select(c =>
        {
            SAMCard card = new GameObject(c).AddComponent<SAMCard>();
            card.sprite = card.gameObject.AddComponent<UISprite>();
            card.SetCard(c);
            return card;
        }).ToList();
    }

    [Fact]
    public void JoinRepaintsSeatsHandAndHistoryFromTheRoom()
    {
        Table("3s-4c-5d", 3, "7h-8h-9h;Ts-Js-Qs");
        Assert.Equal("\"SÂM\\nBet: 100\"", Shown("TableInfo"));
        Assert.Equal("\"bob\"", Shown("Seat1/Avatar/Name"));
        Assert.Equal(new[] { "3s", "4c", "5d" }, Cards("Seat0/Cards"));
        Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards("Seat3/Cards"));
        Assert.Equal(new[] { "Ts", "Js", "Qs" }, Cards("History1"));
        Assert.Equal(new[] { "7h", "8h", "9h" }, Cards("History2"));
        Assert.Equal(new[] { "c-ready {}" }, Sent());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARepaintAfterTheEndDoesNotBringTheJoinHandBack()
    {
        Table("3s-4c-Kd", 3);
        Ext("s-endGame", "{'endGameType':1,'data':[{'sfsId':2,'chip':900}]}");
        Engine.Run(8);
        Ext("c-sd");
        Engine.Run(2);
        Assert.Empty(Cards("Seat0/Cards"));
    }

    [Fact]
    public void AfterRejoinALeadDoesNotBeatTheLastPlay()
    {
        Table("3s-4c-Kd", 3, "Ts-Js-Qs");
        Turn(1);
        Press(0);
        Assert.Equal("button disabled", Shown("Play"));
    }

    [Fact]
    public void DealGivesYouTenCardsFaceUpAndTheOthersBacks()
    {
        Table();
        Deal();
        Assert.Equal(Hand.Split('-'), Cards("Seat0/Cards"));
        for (int seat = 1; seat < 4; seat++)
        {
            Assert.Equal(Enumerable.Repeat("card_back", 10), Cards("Seat" + seat + "/Cards"));
        }
        Assert.Null(Shown("Deck"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DeclarePhaseShowsSamButtonsAndTimer_DeclaringSendsTheCommand_CallSamEndsIt()
    {
        Table();
        Deal();
        Ext("s-show-call-sam");
        Engine.Run(1);
        Assert.Equal("button enabled", Shown("SamWidget/Sam"));
        Assert.Equal("button enabled", Shown("SamWidget/Cancel"));
        Assert.Equal("\"13\"", Shown("Timer/Seconds"));
        Click("SamWidget/Sam");
        Assert.Equal("c-room-command {\"sfsId\":1,\"task\":3,\"call-sam\":1}", Sent().Last());
        Assert.Null(Shown("SamWidget"));
        Ext("s-call-sam", "{'sfsId':1,'call-sam':1}");
        Assert.Null(Shown("Timer"));
    }

    [Fact]
    public void RotationRunsTheActorsCountdown_YourTimeoutSendsAPass()
    {
        Table();
        Deal();
        Turn(2);
        Engine.Run(1);
        Assert.True(Program.Find("Sam/Seat1/Thinking").GetComponent<UISprite>().fillAmount > 0.5f);
        Turn(1, 3);
        Assert.Equal("button enabled", Shown("Pass"));
        Assert.Equal(0f, Program.Find("Sam/Seat1/Thinking").GetComponent<UISprite>().fillAmount);
        Engine.Run(4);
        Assert.Equal("b-user-action {}", Sent().Last());
        Assert.Equal("sprite fold", Shown("Seat0/Fold"));
    }

    [Fact]
    public void PressRaisesACard_SuggestionCompletesAPair_PlayOnlyForAValidBeatingPlay()
    {
        SAMGameScene scene = Table();
        Deal("3s-3h-5s-5h-9d-Js-Ah-Kd-Qc-Tc");
        Turn(2);
        Act(2, "4d-4c");
        Turn(1);
        Press(2);
        Assert.True(scene.CardController.GetCardContainer(0).transform.GetChild(3).GetComponent<SAMCard>().isSelected);
        Assert.Equal("button enabled", Shown("Play"));
        Press(2);
        Press(3);
        Press(4);
        Assert.Equal("button disabled", Shown("Play"));

        // Leading with 3s would leave only a 2: refused with the invalid-card message.
        Table("3s-2c");
        Turn(1);
        Press(0);
        Assert.Equal("button disabled", Shown("Play"));
        Assert.Equal("\"" + Language.SAM_CARD_INVALID + "\"", Shown("Seat0/Message/Text"));
    }

    [Fact]
    public void SortCyclesRankStraightsFirstPairsFirst()
    {
        SAMGameScene scene = Table();
        Deal("9d-3s-Kd-4h-9s-5c-Qh-2d-7c-Jh");
        Turn(1);
        Assert.Equal("3s-4h-5c-7c-9s-9d-Jh-Qh-Kd-2d", Laid(scene));
        Click("Sort");
        Assert.Equal("3s-4h-5c-Jh-Qh-Kd-7c-9s-9d-2d", Laid(scene));
        Click("Sort");
        Assert.Equal("9s-9d-3s-4h-5c-7c-Jh-Qh-Kd-2d", Laid(scene));
        Click("Sort");
        Assert.Equal("3s-4h-5c-7c-9s-9d-Jh-Qh-Kd-2d", Laid(scene));
    }

    [Fact]
    public void PlayMovesYourCardsToTheCentreAndSends_PassAfterYourNextTurn()
    {
        SAMGameScene scene = Table();
        Deal();
        Turn(1);
        Press(6);
        Click("Play");
        Assert.Equal("b-user-action {\"data\":\"9d\"}", Sent().Last());
        Engine.Run(1);
        Assert.Equal(new[] { "9d" }, Cards("History1"));
        Assert.DoesNotContain("9d", Cards("Seat0/Cards"));
        Assert.Equal("9d", ((SAMCardController)scene.CardController).EvalueResult.GetCardList()[0].GetRankSuit());
        Act(1, "9d");
        Turn(2);
        Act(2, "Th");
        Turn(1);
        Press(6);
        Assert.Equal("button enabled", Shown("Play"));
        Click("Pass");
        Assert.Equal("b-user-action {}", Sent().Last());
        Assert.Equal("sprite fold", Shown("Seat0/Fold"));
    }

    [Fact]
    public void OthersPlayGoesToTheCentre_TheirPassShowsAtTheirSeat()
    {
        Table();
        Deal();
        Turn(2);
        Act(2, "7h-8h-9h");
        Assert.Equal(new[] { "7h", "8h", "9h" }, Cards("History1"));
        Assert.Equal(7, Cards("Seat1/Cards").Count);
        Act(3);
        Assert.Equal("sprite fold", Shown("Seat2/Fold"));

        // Two plays in quick succession both reach the centre (the first finished from the room's history).
        Ext("b-user-action", "{'sfsId':3,'data':'Th-Jh-Qh'}");
        Server("{'event':'roomVariablesUpdate','vars':{'r-hCards':'7h-8h-9h;Th-Jh-Qh'}}");
        Act(4, "Kd-Kc-Kh");
        Assert.Equal(new[] { "Th", "Jh", "Qh" }, Cards("History2"));
        Assert.Equal(new[] { "Kd", "Kc", "Kh" }, Cards("History1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NewRoundClearsTheCentreAndPassMarks_AnyLeadIsThenAllowed()
    {
        Table();
        Deal();
        Turn(2);
        Act(2, "2h");
        Act(3);
        Ext("s-resetCycle");
        Assert.Empty(Cards("History1"));
        Assert.Null(Shown("Seat2/Fold"));
        Turn(1);
        Press(0);
        Assert.Equal("button enabled", Shown("Play"));
    }

    [Fact]
    public void PunishAndSubPunishUpdateBothSeatsAndMarkThePunisher()
    {
        Table();
        Deal();
        Server("{'event':'userVariablesUpdate','user':2,'vars':{'chip':3400}}");
        Server("{'event':'userVariablesUpdate','user':3,'vars':{'chip':1600}}");
        Ext("s-punish", "{'sfsPunisherId':2,'sfsActorId':3,'punish':1,'chip':400}");
        Ext("s-punish", "{'sfsPunisherId':2,'sfsActorId':3,'punish':1,'chip':400}");
        Ext("s-sub-punish", "{'sfsPunisherId':2,'sfsActorId':3}");
        Engine.Run(5);
        Assert.Equal("\"3,400\"", Shown("Seat1/Avatar/Chip"));
        Assert.Equal("\"1,600\"", Shown("Seat2/Avatar/Chip"));
        Assert.Equal("sprite fault", Shown("Seat1/Fault"));
        Assert.Null(Shown("Seat2/Fault"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EndGameShowsWinnersChipsAndInstantWinCardsThenSendsReady()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'endGameType':12,'endGameCards':'3c-4c-5c-6c-7c-8c-9c-Tc-Jc-Qc','data':[{'sfsId':2,'chip':900},{'sfsId':1,'chip':-300}]}");
        Engine.Run(1);
        Assert.Equal("\"+900\"", Shown("Seat1/FlyText"));
        Assert.Null(Shown("Seat0/FlyText"));
        Assert.Equal("3c-4c-5c-6c-7c-8c-9c-Tc-Jc-Qc".Split('-'), Cards("History1"));
        Assert.Equal("\"" + SAMLanguage.INSTANT_WIN_TEXT + "\"", Shown("Seat1/Message/Text"));
        Assert.DoesNotContain("c-ready {}", Sent().Skip(1));
        Engine.Run(7);
        Assert.Equal("c-ready {}", Sent().Last());
        Assert.Empty(Cards("History1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SitDownReplyTurnsTheSeatsAroundYou()
    {
        Table();
        SitDownTurnsTheSeats("Sam");
    }

    [Fact]
    public void SuggestionThatCannotBeatTheTableLeavesPlayOff()
    {
        // A special straight A-2-3-4 on the table: the suggestion from 3s is not a hand at all.
        Table();
        Deal("3s-3h-4d-2d-9h-Tc-Jd-Qs-Kh-Ac");
        Turn(2);
        Act(2, "Ah-2s-3c-4c");
        Turn(1);
        Press(0);
        Assert.Equal("button disabled", Shown("Play"));

        // An equal pair does not beat a pair in Sam.
        List<SAMCard> hand = Make("5s-5h-9d");
        Assert.Empty(SAMSuggestionCard.getCardList(hand, hand[0], SAMHandEvaluator.getEvalueCard(Make("5d-5c"))));
    }

    [Fact]
    public void SuggestedSpecialStraightTakesOneCardOfEachRank()
    {
        SAMGameScene scene = Table();
        Deal("3s-3h-4d-5c-9h-Jd-Kh-Ac-2d-7s");
        Turn(2);
        Act(2, "Ah-2s-3c-4c");
        Turn(1);
        Press(1);
        Assert.Equal("3h-4d-5c-2d", Codes(((SAMCardController)scene.CardController).CardSelected));
    }

    [Fact]
    public void BotAnswersOnlyWithAPlayThatBeatsTheTarget()
    {
        Engine.Reset();
        // A second card of a rank inside the run is passed over.
        Assert.Equal("4s-5s-6d", Codes(SAMBotUtils.getCardList(Make("4s-5s-5h-6d-9c"), SAMHandEvaluator.getEvalueCard(Make("3c-4c-5c")))));
        // Four pairs in a row are answered with four pairs.
        Assert.Equal("5s-5h-6s-6h-7s-7h-8s-8h", Codes(SAMBotUtils.getCardList(Make("5s-5h-6s-6h-7s-7h-8s-8h-Kd"), SAMHandEvaluator.getEvalueCard(Make("3c-3d-4c-4d-5c-5d-6c-6d")))));
        // The same rank does not beat, whatever the suits.
        Assert.Empty(SAMBotUtils.getCardList(Make("5s-5h-9d"), SAMHandEvaluator.getEvalueCard(Make("5d-5c"))));
        Assert.Empty(SAMBotUtils.getCardList(Make("3d-5h"), SAMHandEvaluator.getEvalueCard(Make("5s"))));
        Assert.Empty(SAMBotUtils.getCardList(Make("3h-4h-5h-9d"), SAMHandEvaluator.getEvalueCard(Make("3c-4c-5c"))));
        Assert.Empty(SAMBotUtils.getCardList(Make("3s-3h-4s-4h-5s-5h-9d"), SAMHandEvaluator.getEvalueCard(Make("3c-3d-4c-4d-5c-5d"))));
    }

    [Fact]
    public void SixPairsAreAnInstantWin()
    {
        Engine.Reset();
        List<SAMCard> hand = Make("3s-3h-5s-5h-7s-7h-9s-9h-Js-Jh-Ks-Kh");
        Assert.Equal(12, (SAMHandEvaluator.checkForWinST(hand) ?? new List<SAMCard>()).Count);
    }

    [Fact]
    public void StraightOverASpecialStraightMayNotLeaveOnlyTwos()
    {
        Engine.Reset();
        SAMEvalueResult table = SAMHandEvaluator.getEvalueCard(Make("Ah-2s-3c"));
        Assert.Equal(SAMHandValueType.STRAIGHT_SPECIAL, table.getHandValueType());
        Assert.False(SAMHandEvaluator.CheckValid(Make("4s-5s-6s"), table, Make("2d")));
        Assert.True(SAMHandEvaluator.CheckValid(Make("4s-5s-6s"), table, Make("2d-9h")));
    }

    [Fact]
    public void NewGameDoesNotKeepTheLastHandToBeat()
    {
        Table();
        Deal();
        Turn(2);
        Act(2, "2h");
        Ext("s-endGame", "{'endGameType':1,'data':[{'sfsId':2,'chip':900}]}");
        Engine.Run(8);
        Deal();
        Turn(1);
        Press(0);
        Assert.Equal("button enabled", Shown("Play"));
    }
}
