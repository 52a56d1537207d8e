using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Casino;
using Host;
using Sfs2X;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

// The table extras at the Ba Cay table (kick at the poker table, where the kick button shows), driven as the host
// drives them: server events in, frames, clicks; what is shown and sent.
public class ExtrasTests : TableTest
{
    const string Join = BaCayTests.Join;

    // Toys 3 (hand) and 7 (beer), decorations 20 and 21.
    const string Items = "{'data':[{'i-id':3,'i-price':100,'i-path':'toys/hand.png'},{'i-id':7,'i-price':50,'i-path':'toys/beer.png'},"
        + "{'i-id':20,'i-price':1000,'i-path':'decor/rose.png'},{'i-id':21,'i-price':9000,'i-path':'decor/gold.png'}]}";

    const string DefaultConfig = "{'MIN_ROOM_CHIP':'100,500,1000,20000,50000','GROUP_THINKING_TIME':'10,20,25,30,50','MIN_ROOM_CHIP_PER':'5',"
        + "'TURN_ON_SUGGESTION':'1','TURN_ON_INAPP':'true','TURN_ON_CARD':'true','TURN_ON_SMS':'true'}";

    public override void Dispose()
    {
        AndroidJavaObject.InstalledPackages.Clear();
        base.Dispose();
    }

    static void Table(bool joined = true)
    {
        Open(BaCayTable.Build);
        if (joined)
        {
            Server(Join);
            Ext("b-item", Items);
            Engine.Run(0.1f);
        }
    }

    static List<string> ShownUnder(string path)
    {
        return Program.Show().Where(l => l.StartsWith(path)).Select(l => l.Substring(path.Length)).ToList();
    }

    static List<FindUsersRequest> Invites()
    {
        return SmartFoxConnection.Connection.Sent.OfType<FindUsersRequest>().ToList();
    }

    [Fact]
    public void ChatShowsABubbleOverTheSenderAndCloseMessagesStack()
    {
        Table();
        Server("{'event':'publicMessage','sender':2,'message':'hi'}");
        Engine.Run(2);
        Server("{'event':'publicMessage','sender':2,'message':'again'}");
        Assert.Equal("\"hi\\nagain\"", Shown("BaCay/Seat2/Message/Text"));
        Assert.Null(Shown("BaCay/Seat0/Message/Text"));
        Engine.Run(4.1f);
        Assert.Null(Shown("BaCay/Seat2/Message/Text"));
    }

    [Fact]
    public void TooltipFlyTextRankAndLevelUpShowOverTheSeatThenGo()
    {
        Table();
        Ext("s-um-popup", "{'sfsId':2,'data':'All in!'}");
        Ext("s-fly-text", "{'sfsId':3,'data':'+500 chips today'}");
        Ext("s-img", "{'sfsId':2,'data':'rank_gold'}");
        Ext("s-levelup", "{'sfsId':3}");
        Assert.Equal("\"All in!\"", Shown("BaCay/Seat2/Message/Text"));
        Assert.Equal("\"+500 chips\"", Shown("BaCay/Seat5/FlyText"));
        Assert.Equal("sprite rank_gold", Shown("BaCay/Seat2/Rank"));
        Assert.Equal("sprite levelup", Shown("BaCay/Seat5/LevelUp"));
        Engine.Run(2.6f);
        Assert.Null(Shown("BaCay/Seat5/FlyText"));
        Assert.NotNull(Shown("BaCay/Seat2/Rank"));
        Engine.Run(1.5f);
        Assert.Empty(ShownUnder("BaCay/Seat2/").Where(l => l.StartsWith("Message") || l.StartsWith("Rank")));
        Assert.Null(Shown("BaCay/Seat5/LevelUp"));
    }

    [Fact]
    public void AToyIsSentFromTheFriendBoxAndAThrownToyFliesToItsReceiver()
    {
        Table();
        Click("BaCay/Seat2/Avatar");
        Assert.Equal("\"bob\"", Shown("FriendBox(Clone)/Name"));
        Assert.Equal(new[] { "[0]: button enabled", "[1]: button enabled" }, ShownUnder("FriendBox(Clone)/Toys/Toy(Clone)"));
        Click("FriendBox(Clone)/Toys/Toy(Clone)[1]");
        Assert.Equal(new[] { "c-ready {}", "b-item {\"task\":1,\"i-id\":7,\"sfsId\":2}" }, Sent());
        Assert.Empty(ShownUnder("FriendBox"));
        Ext("b-item", "{'task':1,'i-id':7,'sfsId':2}");

        Ext("s-sgift", "{'i-sender':2,'i-recipient':1,'i-id':7}");
        Transform beer = Program.Find("BaCay/Items/BeerItem(Clone)").transform;
        Vector3 off = Program.Find("BaCay/Seat2").transform.position - beer.position;
        Assert.InRange(off.x * off.x + off.y * off.y, 0f, 100f);
        Assert.Equal("\"-50\"", Shown("BaCay/Seat2/FlyText"));
        Engine.Run(1.1f);
        Assert.Equal(Program.Find("BaCay/Seat0").transform.position, beer.position);
        Engine.Run(4);
        Assert.Empty(Program.Find("BaCay/Items").transform.Cast<Transform>());
    }

    [Fact]
    public void ADecorationTooDearIsRefusedAnAffordableOneIsSentAndItsChangeRedrawsTheSeat()
    {
        Table();
        Click("BaCay/Seat0/Avatar");
        Assert.Equal(new[] { "\"1,000\"", "\"9,000\"" }, ShownUnder("DecorBox(Clone)/Decors/").Where(l => l.Contains("/Price")).Select(l => l.Substring(l.IndexOf('"'))));
        Click("DecorBox(Clone)/Decors/Decor(Clone)[1]");
        Assert.Equal("\"" + Language.NOT_ENOUGH_MONEY + "\"", Shown("Tooltip"));
        Assert.Equal(new[] { "c-ready {}" }, Sent());
        Click("DecorBox(Clone)/Decors/Decor(Clone)[0]");
        Assert.Equal("b-item {\"task\":2,\"i-id\":20}", Sent().Last());
        Assert.Empty(ShownUnder("DecorBox"));
        Assert.Null(Shown("BaCay/Seat0/Decor"));
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'currentDecorId':20,'currentDecorPath':'decor/rose.png'}}");
        Assert.Equal("sprite decor", Shown("BaCay/Seat0/Decor"));
    }

    [Fact]
    public void TheRoomOwnerKicksAfterYes()
    {
        Engine.Reset();
        PokerTable.Build();
        Engine.Frame();
        Server("{'event':'roomJoin','room':{'id':7,'name':'poker1','vars':{'r-gstate':1,'r-ownerid':1},"
            + "'users':[{'id':1,'name':'you','vars':{'position':0,'chip':5000}},{'id':2,'name':'bob','vars':{'position':2,'chip':3000}}]}}");
        string kick = Program.Show().Single(l => l.Contains("/Kick: ")).Split(':')[0];
        Assert.Null(Shown("Poker/Seat0/Kick"));
        Click(kick);
        Assert.Equal("\"" + Language.KICK_CONFIRM + "\"", Shown("MessageBox"));
        Assert.Equal("\"" + Language.KICK_YES + "\"", Shown("MessageBox/Yes"));
        Assert.Empty(Sent("b-kick"));
        Click("MessageBox/Yes");
        Assert.Equal(new[] { "b-kick {\"sfsId\":2}" }, Sent("b-kick"));
        Assert.Equal("button disabled", Shown(kick));

        Server("{'event':'roomVariablesUpdate','vars':{'r-ownerid':2}}");
        Server("{'event':'userEnterRoom','user':{'id':3,'name':'ann','vars':{'position':4,'chip':100}}}");
        Assert.DoesNotContain(Program.Show(), l => l.Contains("/Kick: "));
    }

    [Fact]
    public void InvitingFromAnEmptySeatListsTheUsersAndWaitsTenSecondsBeforeAnother()
    {
        Table();
        FieldInfo lastClick = typeof(CasinoAvatarContainer).GetField("_lastClickAction", BindingFlags.Static | BindingFlags.NonPublic);
        lastClick.SetValue(null, DateTime.MinValue);
        Click("BaCay/Seat3/Action");
        Assert.Equal("isInAnyRoom == False", Invites().Single().Expression.ToString());
        Assert.NotNull(Shown("Waiting"));
        Server("{'event':'userFindResult','users':[{'id':8,'name':'carl'},{'id':9,'name':'dan'}]}");
        Assert.Null(Shown("Waiting"));
        Assert.Equal(new[] { "[0]/Name: \"carl\"", "[1]/Name: \"dan\"" }, ShownUnder("InviteBox(Clone)/Users/User(Clone)").Where(l => l.Contains("Name")));
        Click("InviteBox(Clone)/Users/User(Clone)[1]");
        Assert.Equal("b-inv {\"sfsId\":9}", Sent().Last());
        Assert.Empty(ShownUnder("InviteBox"));

        Click("BaCay/Seat4/Action");
        Assert.Single(Invites());
        Assert.Equal("button disabled", Shown("BaCay/Seat4/Action"));
        // Ten seconds on (the wait is on the clock of the day).
        lastClick.SetValue(null, ((DateTime)lastClick.GetValue(null)).AddSeconds(-10));
        Engine.Frame();
        Assert.Equal("button enabled", Shown("BaCay/Seat4/Action"));
        Click("BaCay/Seat4/Action");
        Assert.Equal(2, Invites().Count);
    }

    // A user watching (no position) asks for the seat; the table is not left.
    [Fact]
    public void AViewerSitsDownOnAnEmptySeat()
    {
        Open(BaCayTable.Build);
        Server(Join.Replace("\"position\":0,", ""));
        typeof(CasinoAvatarContainer).GetField("_lastClickAction", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DateTime.MinValue);
        Click("BaCay/Seat3/Action");
        Assert.Equal(new[] { "c-sd {\"position\":3}" }, Sent("c-sd"));
        Assert.Null(Engine.LoadedLevel);
    }

    const string Offers = "{'p-data':["
        + "{'id':11,'icon':'i1.png','displayname':'Word Game','description':'Spell words','chip':5000,'link':'https://store.example/word','u-status':0,'data':'com.example.word','type':1},"
        + "{'id':12,'icon':'i2.png','displayname':'Old Game','description':'Done','chip':100,'link':'https://store.example/old','u-status':2,'data':'com.example.old','type':1},"
        + "{'id':13,'icon':'i3.png','displayname':'Chess','description':'Play chess','chip':2000,'link':'https://store.example/chess','u-status':1,'data':'com.example.chess','type':1}]}";

    [Fact]
    public void FreeChipsTabsListOffersInstallOneAndTakeTheBonusOfAnInstalledOne()
    {
        Table();
        AndroidJavaObject.InstalledPackages.Add("com.example.chess");
        Click("BaCay/FreeChip");
        Click("FreeChipInstallBox(Clone)/FreeChipGame");
        Click("FreeChipInstallBox(Clone)/FreeChipApplication");
        Assert.Equal(new[]
        {
            "b-zone-request {\"type\":0,\"p-page\":0,\"p-length\":30,\"code\":\"joker2x_free_chip\",\"cmd\":\"s-get-fc-install\"}",
            "b-zone-request {\"type\":1,\"p-page\":0,\"p-length\":30,\"code\":\"joker2x_free_chip\",\"cmd\":\"s-get-fc-install\"}"
        }, Sent("b-zone-request"));
        Ext("s-get-fc-install", Offers);
        Assert.Null(Shown("Waiting"));
        Assert.Equal("\"Word Game\"", Shown("FreeChipInstallBox(Clone)/Rows/0/Name"));
        Assert.Equal("\"" + Language.FC_INSTALL + "\"", Shown("FreeChipInstallBox(Clone)/Rows/0/Action"));
        Assert.Equal("\"5,000\"", Shown("FreeChipInstallBox(Clone)/Rows/0/Chip"));
        Assert.Empty(ShownUnder("FreeChipInstallBox(Clone)/Rows/1"));
        Assert.Equal("\"03\"", Shown("FreeChipInstallBox(Clone)/Rows/2/No"));
        Assert.Equal("\"" + Language.FC_RECEIVE_BONUS + "\"", Shown("FreeChipInstallBox(Clone)/Rows/2/Action"));

        string output = Output(() => Click("FreeChipInstallBox(Clone)/Rows/0"));
        Assert.Contains("open url https://store.example/word", output);
        Click("FreeChipInstallBox(Clone)/Rows/2");
        Assert.Equal(new[]
        {
            "b-zone-request {\"code\":\"joker2x_free_chip\",\"cmd\":\"s-fc-install\",\"id\":11,\"type\":1}",
            "b-zone-request {\"code\":\"joker2x_free_chip\",\"cmd\":\"s-fc-receive-bonus\",\"id\":13,\"type\":1}"
        }, Sent("b-zone-request").Skip(2));

        // The bonus reply brings the list again.
        Ext("s-fc-receive-bonus", Offers.Replace("'u-status':1", "'u-status':2"));
        Assert.Empty(Engine.Errors);
        Assert.Null(Shown("Waiting"));
        Assert.NotNull(Shown("FreeChipInstallBox(Clone)/Rows/0/Name"));
        Assert.Empty(ShownUnder("FreeChipInstallBox(Clone)/Rows/2"));
    }

    [Fact]
    public void RemoteConfigIsKeptAndUsedAndOneWithoutARequiredKeyIsRefused()
    {
        Table(false);
        try
        {
            long serverTime = DateUtils.CurrentTime + 60000;
            Ext("s-loadconfig", "{'MIN_ROOM_CHIP':'200,1000','GROUP_THINKING_TIME':'15,20','MIN_ROOM_CHIP_PER':'4','TURN_ON_SUGGESTION':'0',"
                + "'TURN_ON_INAPP':'true','TURN_ON_CARD':'false','TURN_ON_SMS':'true','PINGPONG_TIME':'20','SERVER_TIME':'" + serverTime + "'}");
            Server(Join);
            Assert.Equal("\"Bet: 200 chips\"", Shown("BaCay/TableInfo"));
            Assert.Equal(800, Context.GetMinRoomChipByGroup(0));
            Assert.Equal(15, Context.GetGroupThinkingTimeByGroup(0));
            Assert.Equal(0, VPConfigUtils.TURN_ON_SUGGESTION);
            Assert.Equal(20, VPConfigUtils.PINGPONG_TIME);
            Assert.InRange(DateUtils.CurrentTime - serverTime, 0, 5000);

            string output = Output(() => Ext("s-loadconfig", "{'GROUP_THINKING_TIME':'30','MIN_ROOM_CHIP_PER':'2','TURN_ON_SUGGESTION':'1'}"));
            Assert.Contains("config refused", output);
            Assert.Empty(Engine.Errors);
            Assert.Equal(800, Context.GetMinRoomChipByGroup(0));
            Assert.Equal(15, Context.GetGroupThinkingTimeByGroup(0));
        }
        finally
        {
            Ext("s-loadconfig", DefaultConfig.Replace("'MIN_ROOM_CHIP_PER'", "'PINGPONG_TIME':'30','SERVER_TIME':'" + DateUtils.CurrentTime + "','MIN_ROOM_CHIP_PER'"));
        }
    }

    [Fact]
    public void ThePingGoesOncePerPeriodWhileConnectedAndItsReplyKeepsTheWait()
    {
        Table();
        try
        {
            Engine.Run(61);
            Assert.Equal(3, Sent(CommonCmdTags.PINGV2).Count);
            // The config's period counts from the last ping.
            Ext("s-loadconfig", DefaultConfig.Replace("'MIN_ROOM_CHIP_PER'", "'PINGPONG_TIME':'10','MIN_ROOM_CHIP_PER'"));
            Engine.Run(10);
            Assert.Equal(4, Sent(CommonCmdTags.PINGV2).Count);
            Context.Waiting.ShowWaiting();
            Ext(CommonCmdTags.PINGV2);
            Assert.NotNull(Shown("Waiting"));
            SmartFoxConnection.Connection.IsConnected = false;
            Engine.Run(11);
            Assert.Equal(4, Sent(CommonCmdTags.PINGV2).Count);

            // A new client (a new table after the clock of the last one) is pinged at once.
            Table(false);
            Assert.Single(Sent(CommonCmdTags.PINGV2));
        }
        finally
        {
            Ext("s-loadconfig", DefaultConfig.Replace("'MIN_ROOM_CHIP_PER'", "'PINGPONG_TIME':'30','MIN_ROOM_CHIP_PER'"));
        }
    }
}
