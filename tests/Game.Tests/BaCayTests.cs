using System;
using System.Collections.Generic;
using System.Linq;
using BaCay;
using Host;
using UnityEngine;
using Xunit;

// The Ba Cay table driven as the host drives it: server events in, frames, clicks; what it shows and sends out.
public class BaCayTests : TableTest
{
    internal const string Join = "{\"event\":\"roomJoin\",\"room\":{\"id\":7,\"name\":\"bacay1\",\"vars\":{\"r-gstate\":1,\"r-dealerID\":2,\"r-pot\":0,\"r-maxChip\":5000},"
        + "\"users\":[{\"id\":1,\"name\":\"you\",\"vars\":{\"position\":0,\"chip\":5000,\"is-playing\":true}},"
        + "{\"id\":2,\"name\":\"bob\",\"vars\":{\"position\":2,\"chip\":3000,\"is-playing\":true}},"
        + "{\"id\":3,\"name\":\"ann\",\"vars\":{\"position\":5,\"chip\":2000,\"is-playing\":true}}]}}";

    static BCGameScene Table(bool joined = true)
    {
        BCGameScene scene = Open(BaCayTable.Build);
        if (joined)
        {
            Server(Join);
            Engine.Run(0.1f);
        }
        return scene;
    }

    // Raise time with its countdown ending in `seconds` (the server's end time is wall-clock milliseconds).
    static void RaiseTime(int seconds)
    {
        Server("{'event':'roomVariablesUpdate','vars':{'r-gstate':3,'r-ettime':" + EndTime(seconds) + "}}");
        Ext("s-raise-time", "{'r-maxRaise':1000}");
    }

    static void Deal()
    {
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'listCard':'As-9d-3c'}}");
        Server("{'event':'userVariablesUpdate','user':2,'vars':{'listCard':'Ks-2d-5c'}}");
        Server("{'event':'userVariablesUpdate','user':3,'vars':{'listCard':'7h-8h-9h'}}");
        Server("{'event':'roomVariablesUpdate','vars':{'r-gstate':4}}");
        Ext("s-dealCard");
        Engine.Run(3);
    }

    // Play starts with its countdown ending in `seconds`.
    static void StartGame(int seconds)
    {
        Server("{'event':'roomVariablesUpdate','vars':{'r-gstate':5,'r-ettime':" + EndTime(seconds) + "}}");
        Ext("s-startGame");
    }

    static List<string> Cards(int seat)
    {
        return Sprites("BaCay/Seat" + seat + "/Cards/");
    }

    [Fact]
    public void JoinShowsTheTableAndSendsReady_RefusalShowsItsMessage()
    {
        Table();
        Assert.Equal("\"you\"", Shown("BaCay/Seat0/Avatar/Name"));
        Assert.Equal("\"5,000\"", Shown("BaCay/Seat0/Avatar/Chip"));
        Assert.Equal("\"bob\"", Shown("BaCay/Seat2/Avatar/Name"));
        Assert.Equal("sprite chuong", Shown("BaCay/Seat2/Dealer"));
        Assert.Equal("\"Bet: 100 chips\"", Shown("BaCay/TableInfo"));
        Assert.Equal("\"Max bet: 5,000 chips\"", Shown("BaCay/MaxBet"));
        Assert.Equal(new[] { "c-ready {}" }, Sent());

        Table(false);
        Server("{'event':'roomJoinError','errorCode':500,'errorMessage':'Not enough chips'}");
        Assert.Equal("MainMenu", Engine.LoadedLevel);
        Assert.True(Context.isShowTopup);
        Assert.Equal("\"Not enough chips\"", Shown("MessageBox"));
        Table(false);
        Server("{'event':'roomJoinError','errorCode':12,'errorMessage':'Room is full'}");
        Assert.False(Context.isShowTopup);
        Assert.Equal("\"Room is full\"", Shown("MessageBox"));
    }

    [Fact]
    public void PlayersEnterAndLeave_VariablesUpdateSeatAndPot()
    {
        Table();
        Server("{'event':'userEnterRoom','user':{'id':4,'name':'cid','vars':{'position':3,'chip':900}}}");
        Assert.Equal("\"cid\"", Shown("BaCay/Seat3/Avatar/Name"));
        Server("{'event':'userVariablesUpdate','user':4,'vars':{'chip':1200}}");
        Assert.Equal("\"1,200\"", Shown("BaCay/Seat3/Avatar/Chip"));
        Server("{'event':'roomVariablesUpdate','vars':{'r-pot':2500}}");
        Engine.Run(0.5f);
        Assert.Equal("\"2,500\"", Shown("BaCay/Pot/Value"));

        RaiseTime(20);
        Deal();
        Assert.Equal(3, Cards(5).Count);
        Assert.Equal("\"100\"", Shown("BaCay/Seat5/Chips/Value"));
        Server("{'event':'userExitRoom','user':3}");
        Assert.Null(Shown("BaCay/Seat5/Avatar"));
        Assert.Equal("button enabled", Shown("BaCay/Seat5/Action"));
        Assert.Empty(Cards(5));
        Assert.Null(Shown("BaCay/Seat5/Chips/Value"));
    }

    [Fact]
    public void RaiseTimeBetsInSetsTheSliderAndRaisesZeroAtTimeout()
    {
        BCGameScene scene = Table();
        RaiseTime(6);
        Engine.Run(1);
        Assert.Equal("\"100\"", Shown("BaCay/Seat0/Chips/Value"));
        Assert.Equal("\"100\"", Shown("BaCay/Seat5/Chips/Value"));
        Assert.Null(Shown("BaCay/Seat2/Chips/Value"));
        Assert.Equal("button enabled", Shown("BaCay/Raise"));
        Assert.Equal(new[] { "100", "200", "300", "400", "1,000" },
            scene.raiseUISlider.quickButtons.Select(b => b.GetComponentsInChildren<UILabel>(true)[0].text));
        Assert.Equal("\"04\"", Shown("BaCay/Timer/Seconds"));

        Engine.Run(5.5f);
        Assert.Null(Shown("BaCay/Timer"));
        Assert.Equal("button disabled", Shown("BaCay/Raise"));
        Assert.Equal("c-room-command {\"task\":0,\"data\":0}", Sent().Last());
    }

    [Fact]
    public void RaiseWithTheSliderOrAQuickButton_OthersRaiseShowsTooltipAndChips()
    {
        BCGameScene scene = Table();
        RaiseTime(20);
        UICamera.Click(Program.Find("BaCay/Raise"));
        scene.raiseUISlider.value = 0.5f;
        Assert.Equal("\"500\"", Shown("BaCay/Slider/Value"));
        UICamera.Click(Program.Find("BaCay/Raise"));
        Assert.Equal("c-room-command {\"task\":0,\"data\":500}", Sent().Last());
        Assert.Null(Shown("BaCay/Slider"));

        UICamera.Click(Program.Find("BaCay/Raise"));
        UICamera.Click(Program.Find("BaCay/Slider/Quick1"));
        Assert.Equal("c-room-command {\"task\":0,\"data\":200}", Sent().Last());

        Ext("s-raise", "{'sfsId':3,'data':'Raise 300','r-maxRaise':700,'chip':300}");
        Engine.Run(1);
        Assert.Equal("\"Raise 300\"", Shown("BaCay/Seat5/Message/Text"));
        Assert.Equal("\"400\"", Shown("BaCay/Seat5/Chips/Value"));

        // The raised chips take the colour of their own amount; the stack already there keeps its own.
        Ext("s-raise", "{'sfsId':1,'data':'Raise 1000','r-maxRaise':0,'chip':1000}");
        Engine.Run(1);
        Assert.Equal(new[] { "chip_3", "chip_4" }, Sprites("BaCay/Seat0/Chips/Grid/"));
    }

    [Fact]
    public void DealGivesThreeFaceDownCardsToEachPlayer()
    {
        Table();
        RaiseTime(20);
        Deal();
        Assert.Empty(Engine.Errors);
        foreach (int seat in new[] { 0, 2, 5 })
        {
            Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(seat));
        }
        Assert.Empty(Cards(1));
        Assert.Null(Shown("BaCay/Deck"));
        Assert.Equal("button disabled", Shown("BaCay/Raise"));
    }

    [Fact]
    public void PlayPhaseFlipsAndShowsCards_OthersShownCardsFlip()
    {
        Table();
        Deal();
        UICamera.Press(Program.Find("BaCay/Seat0/Cards/Card(Clone)[0]"));
        Engine.Run(0.5f);
        Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(0));
        Assert.Equal("button disabled", Shown("BaCay/Flip"));

        StartGame(20);
        Assert.Equal("button enabled", Shown("BaCay/Flip"));
        Assert.Equal("button enabled", Shown("BaCay/Show"));
        UICamera.Press(Program.Find("BaCay/Seat0/Cards/Card(Clone)[1]"));
        Engine.Run(0.5f);
        Assert.Equal(new[] { "card_back", "9d", "card_back" }, Cards(0));
        UICamera.Click(Program.Find("BaCay/Show"));
        Engine.Run(0.5f);
        Assert.Equal(new[] { "As", "9d", "3c" }, Cards(0));
        Assert.Equal("c-room-command {\"task\":1}", Sent().Last());
        Assert.Equal("button disabled", Shown("BaCay/Show"));

        Ext("s-down-card", "{'sfsId':3}");
        Engine.Run(0.5f);
        Assert.Equal(new[] { "7h", "8h", "9h" }, Cards(5));
        Assert.Equal(new[] { "card_back", "card_back", "card_back" }, Cards(2));
    }

    [Fact]
    public void EndGameShowsAllCardsAndResultsThenSendsReady()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'data':[{'sfsId':1,'win':true,'chip':200},{'sfsId':3,'win':false,'chip':100},{'sfsId':2,'win':true,'chip':0}]}");
        Engine.Run(0.5f);
        Assert.Equal(new[] { "As", "9d", "3c" }, Cards(0));
        Assert.Equal(new[] { "Ks", "2d", "5c" }, Cards(2));
        Engine.Run(3);
        Assert.Equal("\"+200\"", Shown("BaCay/Seat0/FlyText"));
        Assert.Equal("\"-100\"", Shown("BaCay/Seat5/FlyText"));
        Assert.Equal("\"Tie\"", Shown("BaCay/Seat2/FlyText"));
        Assert.Single(Sent(), "c-ready {}");

        Engine.Run(4);
        Assert.Equal(new[] { "c-ready {}", "c-ready {}" }, Sent());
        Assert.Empty(Cards(0));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EndGameFliesChipsToEachWinner()
    {
        BCGameScene scene = Table();
        Deal();
        Ext("s-endGame", "{'data':[{'sfsId':1,'win':true,'chip':200},{'sfsId':2,'win':true,'chip':100}]}");
        Engine.Run(4.2f);
        foreach (int seat in new[] { 0, 2 })
        {
            Vector3 avatar = scene.AvatarController.GetAvatarPosition(seat);
            Assert.Equal(25, scene.ChipController.chipSpawn.pooledObjects.Count(c => c.activeSelf && c.transform.position.Equals(avatar)));
        }
    }

    [Fact]
    public void TurnTimerCountsDownWithItsReminder()
    {
        Table();
        Deal();
        string output = Output(() =>
        {
            StartGame(8);
            Engine.Run(1);
            Assert.Equal("\"06\"", Shown("BaCay/Timer/Seconds"));
            Engine.Run(3);
        });
        Assert.Contains("sound ActorRotateRemind", output);
        Assert.Contains("vibrate", output);
        Engine.Run(5);
        Assert.Null(Shown("BaCay/Timer"));
        Assert.Equal("button disabled", Shown("BaCay/Flip"));
    }

    // A new round while the last one's end is still showing: the end is cut short, cleanly.
    [Fact]
    public void RaiseTimeCutsShortTheEndOfTheLastGame()
    {
        Table();
        Deal();
        Ext("s-endGame", "{'data':[{'sfsId':1,'win':true,'chip':200}]}");
        Engine.Run(0.3f);
        RaiseTime(20);
        Engine.Run(0.5f);
        Assert.Empty(Engine.Errors);
        Assert.Equal(new[] { "c-ready {}", "c-ready {}" }, Sent());
        Assert.Empty(Cards(0));
        Assert.Equal("button enabled", Shown("BaCay/Raise"));
    }
}
