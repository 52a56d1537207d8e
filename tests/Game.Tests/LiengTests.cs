using System.Collections.Generic;
using System.Linq;
using Host;
using Lieng;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

// The Lieng table driven as the host drives it: server events in, frames, clicks; what it shows and sends out.
public class LiengTests : TableTest
{
    const string Join = "{'event':'roomJoin','room':{'id':7,'name':'lieng1','vars':{'r-gstate':1,'r-dealerID':2,'r-pot':700},"
        + "'users':[{'id':1,'name':'you','vars':{'position':0,'chip':5000}},"
        + "{'id':2,'name':'bob','vars':{'position':2,'chip':3000}},"
        + "{'id':3,'name':'ann','vars':{'position':5,'chip':2000}}]}}";

    static LiengGameScene Table(string join = Join)
    {
        LiengGameScene scene = Open(LiengTable.Build);
        Server(join);
        Engine.Run(0.5f);
        return scene;
    }

    // Ante, then my cards As-Kd-2c dealt, then the first turn is `actor`'s.
    static void Round(int actor)
    {
        Ext("s-raise-time", "{'r-maxRaise':1000}");
        Engine.Run(2);
        Ext("s-dealCard", "{'s-dealCard':'As-Kd-2c'}");
        Engine.Run(2);
        Ext("s-startGame", "{'sfsId':" + actor + ",'r-maxRaise':1000}");
    }

    // A check, raise or fold by `id`; `next` acts next with `nextBet` in, against `previousBet`.
    static void Act(string cmd, int id, int next, int previousBet, int nextBet, string more = "")
    {
        Ext(cmd, "{'sfsId':" + id + ",'r-maxRaise':1000,'r-nextUserId':" + next + ",'r-previousUserBeted':" + previousBet
            + ",'r-nextUserBeted':" + nextBet + ",'action':0,'chip':0,'r-pot':0" + more + "}");
        Engine.Run(0.5f);
    }

    static new void Click(string path)
    {
        UICamera.Click(Program.Find("Lieng/" + path));
    }

    static new string Shown(string path)
    {
        return TableTest.Shown("Lieng/" + path);
    }

    static List<string> Cards(int seat)
    {
        return Sprites("Lieng/Seat" + seat + "/Cards/");
    }

    static string LastSent()
    {
        return SmartFoxConnection.Connection.Sent.OfType<ExtensionRequest>().Select(r => r.Cmd + " " + r.Params.GetDump()).LastOrDefault();
    }

    static float Thinking(int seat)
    {
        return Program.Find("Lieng/Seat" + seat + "/Thinking").GetComponent<UISprite>().fillAmount;
    }

    [Fact]
    public void JoinRepaintsSeatsChipsTableInfoAndDealer()
    {
        Table();
        Assert.Equal("\"you\"", Shown("Seat0/Avatar/Name"));
        Assert.Equal("\"3,000\"", Shown("Seat2/Avatar/Chip"));
        Assert.Equal("\"Bet: 100 chips\"", Shown("TableInfo"));
        Assert.Equal("\"700\"", Shown("Pot/Value"));
        Assert.Equal("sprite dealer", Shown("Seat2/Dealer"));
        Assert.Null(Shown("Seat0/Dealer"));
        Assert.Equal(3, Cards(5).Count);
        Assert.Equal("c-ready {}", LastSent());
    }

    [Fact]
    public void RaiseTimeMovesTheAntesToThePotAndSetsTheSlider()
    {
        LiengGameScene scene = Table();
        Ext("s-raise-time", "{'r-maxRaise':9000}");
        Assert.Empty(Cards(5));
        Engine.Run(2);
        Assert.Equal("\"300\"", Shown("Pot/Value"));
        Assert.Equal(new[] { "100", "200", "300", "400", "5,000" }, scene.raiseUISlider.quickButtons.Select(b => b.GetComponentsInChildren<UILabel>(true)[0].text));
        Assert.Equal(Language.ALL_IN, scene.allinLabel.text);
        Assert.True(scene.IsPlaying());
    }

    [Fact]
    public void DealGivesThreeCardsToEachPlayer_MineFromTheMessage()
    {
        LiengGameScene scene = Table();
        Round(2);
        Assert.Empty(Engine.Errors);
        foreach (int seat in new[] { 0, 2, 5 })
        {
            Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(seat));
        }
        Assert.Empty(Cards(1));
        Assert.Equal(new[] { "As", "Kd", "2c" }, ((LiengCardController)scene.CardController).GetCardList(0).Select(c => c.GetRankSuit()));
    }

    [Fact]
    public void FirstTurnRunsTheActorsCountdown_ButtonsOnlyOnMine()
    {
        Table();
        Round(2);
        Engine.Run(1);
        Assert.InRange(Thinking(2), 0.1f, 0.95f);
        Assert.Equal("button disabled", Shown("Check"));
        Ext("s-startGame", "{'sfsId':1,'r-maxRaise':1000}");
        Assert.Equal("button enabled", Shown("Check"));
        Assert.Equal("\"Check\"", Shown("Check/Label"));
        Assert.Equal("button enabled", Shown("Fold"));
    }

    [Fact]
    public void CheckIsShownAndHandsTheTurnOn_CallSendsTheAmountOwed()
    {
        Table();
        Round(1);
        Click("Check");
        Assert.Equal("c-room-command {\"task\":1}", LastSent());
        Assert.Equal("button disabled", Shown("Check"));
        Act("s-check", 1, 2, 0, 0);
        Assert.Equal("\"Check\"", Shown("Seat0/Message/Text"));
        Assert.True(Thinking(2) > 0);
        Assert.Equal(0f, Thinking(0));

        Act("s-raise", 2, 1, 300, 100, ",'raiseChip':300,'s-isCall':false");
        Assert.Equal("\"Call\"", Shown("Check/Label"));
        Click("Check");
        Assert.Equal("c-room-command {\"task\":0,\"data\":200}", LastSent());
    }

    [Fact]
    public void RaiseWithTheSliderOrAQuickButton_AllInWhenShort_OthersRaiseShowsChips()
    {
        LiengGameScene scene = Table();
        Round(1);
        Click("Raise");
        scene.raiseUISlider.value = 0.5f;
        Click("Raise");
        Assert.Equal("c-room-command {\"task\":0,\"data\":500}", LastSent());

        Act("s-raise", 2, 1, 300, 0, ",'raiseChip':300,'s-isCall':false");
        Engine.Run(1);
        Assert.Equal("\"Raise 300\"", Shown("Seat2/Message/Text"));
        Assert.Equal("\"300\"", Shown("Seat2/Chips/Value"));
        Click("Raise");
        Click("Slider/Quick3");
        Assert.Equal("c-room-command {\"task\":0,\"data\":400}", LastSent());

        Server("{'event':'userVariablesUpdate','user':1,'vars':{'chip':250}}");
        Act("s-raise", 3, 1, 600, 0, ",'raiseChip':600,'s-isCall':false");
        Assert.Equal("\"" + Language.ALL_IN + "\"", Shown("Raise/Label"));
        Click("Raise");
        Assert.Equal("c-room-command {\"task\":0,\"data\":250}", LastSent());
    }

    // A check that leaves me owing nothing starts the slider at 0, so a raise left there is a check.
    [Fact]
    public void AfterACheckOwingNothingTheSliderStartsAtZero()
    {
        Table();
        Round(3);
        Act("s-check", 3, 1, 200, 200);
        Click("Raise");
        Click("Raise");
        Assert.Equal("c-room-command {\"task\":1}", LastSent());
    }

    [Fact]
    public void FoldIsSentThenDimsTheFoldedCardsAndHandsTheTurnOn()
    {
        Table();
        Round(3);
        Act("s-raise", 3, 1, 200, 0, ",'raiseChip':200,'s-isCall':false");
        Click("Fold");
        Assert.Equal("c-room-command {\"task\":2}", LastSent());
        Act("s-fold", 1, 2, 200, 0);
        Assert.Equal(0.5f, Program.Find("Lieng/Seat0/Cards/Card(Clone)[1]/Sprite").GetComponent<UISprite>().alpha);
        Assert.Equal(1f, Program.Find("Lieng/Seat2/Cards/Card(Clone)[1]/Sprite").GetComponent<UISprite>().alpha);
        Assert.Equal("\"Fold\"", Shown("Seat0/Message/Text"));
        Assert.True(Thinking(2) > 0);
        Assert.Equal("button disabled", Shown("Fold"));
    }

    // A leaver's repaint hides the dealer's stack; at the end its chips still count in the pot.
    [Fact]
    public void AtTheEndAHiddenStackStillGoesToThePot()
    {
        Table();
        Round(2);
        Act("s-raise", 2, 1, 300, 0, ",'raiseChip':300,'s-isCall':false");
        Server("{'event':'userExitRoom','user':3}");
        Assert.Null(Shown("Seat2/Chips/Value"));
        Ext("s-endGame", "{'data':[{'sfsId':1,'isWin':0,'winChip':300,'cardRank':'LIENG_SAP','userCard':'As-Kd-2c'},"
            + "{'sfsId':2,'isWin':1,'winChip':300,'cardRank':'POINT','userCard':'3h-4h-9s'}]}");
        Engine.Run(1);
        Assert.Equal("\"600\"", Shown("Pot/Value"));
    }

    [Fact]
    public void FlipTurnsUpOnlyMyCards()
    {
        Table();
        Round(2);
        Click("Flip");
        Engine.Run(0.5f);
        Assert.Equal(new[] { "As", "Kd", "2c" }, Cards(0));
        Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(2));
    }

    [Fact]
    public void EndGameRevealsHandsWithRanks_PotToTheWinner_ThenReady()
    {
        LiengGameScene scene = Table();
        Round(1);
        Server("{'event':'userVariablesUpdate','user':2,'vars':{'chip':2800}}");
        Ext("s-endGame", "{'data':[{'sfsId':1,'chip':5300,'isWin':0,'winChip':500,'cardRank':'LIENG_SAP','userCard':'As-Kd-2c','returnedChip':0},"
            + "{'sfsId':2,'chip':2800,'isWin':1,'winChip':200,'cardRank':'LIENG_ANH','userCard':'3h-4h-9s','returnedChip':0}]}");
        Engine.Run(1);
        Assert.Equal(new[] { "As", "Kd", "2c" }, Cards(0));
        Assert.Equal(new[] { "3h", "4h", "9s" }, Cards(2));
        Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(5));
        Assert.Equal("\"LIENG_ANH\"", Shown("Seat2/FlyText"));
        Engine.Run(1.5f);
        Assert.Equal("\"+500\"", Shown("Seat0/FlyText"));
        Assert.Equal("\"-200\"", Shown("Seat2/FlyText"));
        Assert.Equal("\"2,800\"", Shown("Seat2/Avatar/Chip"));
        Engine.Run(5);
        Assert.Equal(2, SmartFoxConnection.Connection.Sent.OfType<ExtensionRequest>().Count(r => r.Cmd == "c-ready"));
        Assert.Empty(Cards(0));
        Assert.False(scene.IsPlaying());
        Assert.Empty(Engine.Errors);

        // The last hand does not come back at my seat on a repaint before the next deal.
        scene.RepaintScene("test");
        Assert.Empty(Cards(0));
    }

    // A spectator watching is not counted.
    [Fact]
    public void ALeaverLosesTheirCards_WithOneLeftEverySeatIsCleared()
    {
        Table(Join.Replace("]}}", ",{'id':4,'name':'sue','playerId':0,'vars':{}}]}}"));
        Round(2);
        Server("{'event':'userExitRoom','user':3}");
        Assert.Empty(Cards(5));
        Assert.Equal(3, Cards(2).Count);
        Server("{'event':'userExitRoom','user':2}");
        Assert.Empty(Cards(0));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheDealerMarkGoesWithTheDealer()
    {
        Table();
        Server("{'event':'userExitRoom','user':2}");
        Assert.Null(Shown("Seat2/Dealer"));
    }

    // A spectator (no seat) never gets the buttons when the actor is unknown to it.
    [Fact]
    public void ASpectatorGetsNoButtonsForAnUnknownActor()
    {
        Table(Join.Replace("'position':0,", ""));
        Ext("s-startGame", "{'sfsId':9,'r-maxRaise':1000}");
        Assert.Equal("button disabled", Shown("Check"));
    }

    // The first turn often comes before the deal has run: it cuts the deal short, and the next round still starts.
    [Fact]
    public void AFirstTurnCuttingTheDealShortLeavesTheNextRoundWorking()
    {
        Table();
        Ext("s-raise-time", "{'r-maxRaise':1000}");
        Engine.Run(0.3f);
        Ext("s-dealCard", "{'s-dealCard':'As-Kd-2c'}");
        Ext("s-startGame", "{'sfsId':1,'r-maxRaise':1000}");
        Assert.Equal(new[] { "As", "Kd", "2c" }, Cards(0));
        Assert.Equal(3, Cards(5).Count);
        Engine.Run(2);
        Ext("s-raise-time", "{'r-maxRaise':1000}");
        Engine.Run(2);
        Assert.Empty(Engine.Errors);
        Assert.Equal("\"300\"", Shown("Pot/Value"));
    }
}
