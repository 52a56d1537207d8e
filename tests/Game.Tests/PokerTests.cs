using System.Collections.Generic;
using System.Linq;
using Casino;
using Host;
using Poker;
using UnityEngine;
using Xunit;

// The online poker table driven as the host drives it: server events in, frames; what the table shows.
public class PokerTests : TableTest
{
    const string Join = "{'event':'roomJoin','room':{'id':7,'name':'poker1','vars':{'r-gstate':1,'r-pot':100},"
        + "'users':[{'id':1,'name':'you','vars':{'position':0,'chip':5000,'is-playing':true,'betChip':200}},"
        + "{'id':2,'name':'bob','vars':{'position':2,'chip':3000,'is-playing':true,'betChip':300}},"
        + "{'id':3,'name':'ann','vars':{'position':4,'chip':2000,'is-playing':true}}]}}";

    static PokerGameScene Table()
    {
        PokerGameScene scene = Open(PokerTable.Build);
        Server(Join);
        Engine.Run(0.1f);
        return scene;
    }

    static void DealHoleCards()
    {
        Server("{'event':'userVariablesUpdate','user':1,'vars':{'listCard':'As-Kd','highCombo':'As-Ah'}}");
        Server("{'event':'extensionResponse','cmd':'s-dealCard','params':{}}");
        Engine.Run(2);
    }

    static void DealBoard(string cards, int round)
    {
        Server("{'event':'extensionResponse','cmd':'s-dealCommunityCards','params':{'listCard':'" + cards + "','round':" + round + "}}");
    }

    static List<PokerCard> Cards(PokerGameScene scene, string grid)
    {
        return Program.Find("Poker/" + grid).GetComponentsInChildren<PokerCard>(true).ToList();
    }

    static List<string> Sprites(PokerGameScene scene, string grid)
    {
        return Cards(scene, grid).Select(c => c.sprite.spriteName).ToList();
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    [Fact]
    public void HoleCardsDealtYoursFaceUpBestLit()
    {
        PokerGameScene scene = Table();
        Server("{'event':'userEnterRoom','user':{'id':4,'name':'cid','vars':{'position':1,'chip':900,'is-playing':false}}}");
        DealHoleCards();
        Assert.Equal(new[] { "As", "Kd" }, Sprites(scene, "Seat0/Cards"));
        Assert.Equal(new[] { "card_back", "card_back" }, Sprites(scene, "Seat2/Cards"));
        Assert.Equal(new[] { "card_back", "card_back" }, Sprites(scene, "Seat4/Cards"));
        Assert.Empty(Sprites(scene, "Seat1/Cards"));
        List<PokerCard> mine = Cards(scene, "Seat0/Cards");
        Assert.Equal(Color.white, mine[0].sprite.color);
        Assert.Equal(Color.grey, mine[1].sprite.color);
    }

    [Fact]
    public void FlopTurnRiverFromTheDealerBetsToPot()
    {
        PokerGameScene scene = Table();
        DealHoleCards();
        DealBoard("Ah-7c-2d", 1);
        Vector3 first = Cards(scene, "Board")[0].transform.position;
        Assert.True(Distance(first, scene.dealerButton.transform.position) < 20f, "the flop starts at the dealer");
        Engine.Run(2);
        Assert.Equal(new[] { "Ah", "7c", "2d" }, Sprites(scene, "Board"));
        PokerChipController chips = (PokerChipController)scene.ChipController;
        Assert.Equal(600, chips.potChipContainerScipts.ChipValue);
        Assert.Equal(0, chips.GetContainer(0).ChipValue);
        Assert.Equal(0, chips.GetContainer(2).ChipValue);
        Assert.Equal(Color.white, Cards(scene, "Board")[0].sprite.color);
        DealBoard("9s", 2);
        Engine.Run(2);
        DealBoard("Jh", 3);
        Engine.Run(2);
        Assert.Equal(new[] { "Ah", "7c", "2d", "9s", "Jh" }, Sprites(scene, "Board"));
    }

    [Fact]
    public void ARoundOnTheTableIsNotDealtTwice()
    {
        PokerGameScene scene = Table();
        DealHoleCards();
        DealBoard("Ah-7c-2d", 1);
        Engine.Run(2);
        DealBoard("Ah-7c-2d", 1);
        Engine.Run(2);
        Assert.Equal(new[] { "Ah", "7c", "2d" }, Sprites(scene, "Board"));
    }

    [Fact]
    public void TurnDuringTheFlopEndsWithFourCards()
    {
        PokerGameScene scene = Table();
        DealHoleCards();
        Server("{'event':'roomVariablesUpdate','vars':{'r-cCards':'Ah-7c-2d'}}");
        DealBoard("Ah-7c-2d", 1);
        Engine.Run(0.1f);
        DealBoard("9s", 2);
        Engine.Run(2);
        Assert.Equal(new[] { "Ah", "7c", "2d", "9s" }, Sprites(scene, "Board"));
        Assert.All(Cards(scene, "Board"), c => Assert.True(c.isSelected));
    }

    [Fact]
    public void NewHandClearsTheLastOne()
    {
        PokerGameScene scene = Table();
        DealHoleCards();
        DealBoard("Ah-7c-2d", 1);
        Engine.Run(2);
        DealHoleCards();
        Assert.Empty(Sprites(scene, "Board"));
        Assert.Equal(2, Sprites(scene, "Seat2/Cards").Count);
    }

    [Fact]
    public void ToyWithNoRecipientFliesToTheDealerButton()
    {
        PokerGameScene scene = Table();
        Server("{'event':'extensionResponse','cmd':'s-sgift','params':{'i-sender':2,'i-recipient':-1,'i-id':7}}");
        Engine.Run(1.5f);
        Transform toy = Program.Find("Poker/Items").transform.GetChild(0);
        Assert.StartsWith("BeerItem", toy.name);
        Assert.True(Distance(toy.position, scene.dealerButton.transform.position) < 1f);
    }
}
