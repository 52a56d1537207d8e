using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using PokerOffline;
using UnityEngine;
using Xunit;

public class OfflinePokerTests
{
    static PokerOfflineGameManager Open(int? bankroll)
    {
        TableTest.FreshPrefs("pko-playerprefs");
        Engine.Reset();
        if (bankroll.HasValue)
        {
            PlayerPrefs.SetInt("PokerOfflineMoney", bankroll.Value);
        }
        else
        {
            PlayerPrefs.DeleteKey("PokerOfflineMoney");
        }
        PokerOfflineGameManager manager = OfflinePokerTable.Build();
        Engine.Frame();
        return manager;
    }

    static List<string> Grid(PokerOfflineGameManager manager, int seat)
    {
        UIGrid grid = manager.GetComponent<PKO_CardController>().cardContainerGrids[seat];
        return grid.GetComponentsInChildren<PKO_Card>(false).Select(c => c.sprite.spriteName).ToList();
    }

    [Fact]
    public void TableOpensWithYouAndFourNamedBotsAndDimmedButtons()
    {
        PokerOfflineGameManager manager = Open(null);
        PKO_AvatarController avatars = manager.GetComponent<PKO_AvatarController>();
        string[] names = manager.nameData.text.Split('\n');
        Assert.Equal("You", avatars.GetAvatarContainer(0).nameLabel.text);
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal("1000000", avatars.GetAvatarContainer(i).moneyLabel.text);
        }
        for (int i = 1; i < 5; i++)
        {
            string name = avatars.GetAvatarContainer(i).nameLabel.text;
            Assert.Contains(names, n => n.Length > 0 && n.Substring(0, Mathf.Min(7, n.Length)) == name);
        }
        Assert.Contains(Program.Show(), l => l == "Table/Buttons/Fold: button disabled");
        Assert.All(manager.functionButtonArr, b => Assert.Equal(0.5f, b.GetChild(0).GetComponent<UILabel>().alpha));

        avatars = Open(2500).GetComponent<PKO_AvatarController>();
        Assert.Equal("2500", avatars.GetAvatarContainer(0).moneyLabel.text);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(100000, 500)]
    public void BlindsFollowTheBankrollRange(int bankroll, int small)
    {
        PokerOfflineGameManager manager = Open(bankroll);
        int[] blind = (int[])typeof(PokerOfflineGameManager).GetField("blind", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
        Assert.Equal(new[] { small, small * 2 }, blind);
    }

    [Fact]
    public void TwoHoleCardsEachFromTheDealerRoundNoneTwice()
    {
        PokerOfflineGameManager manager = Open(null);
        Engine.Run(0.3f);
        Assert.Equal(2, Grid(manager, 0).Count);
        Assert.Empty(Grid(manager, 1));

        Engine.Run(2f);
        List<string> dealt = new List<string>();
        for (int seat = 0; seat < 5; seat++)
        {
            List<string> faces = Grid(manager, seat);
            Assert.Equal(manager.activedPlayer[seat].playerHand.cards.Select(c => c.toString()), faces);
            Assert.Equal(2, faces.Count);
            dealt.AddRange(faces);
        }
        Card[] deck = manager.GetComponent<PKO_CardController>().getCards();
        Assert.All(deck.Take(10), Assert.Null);
        List<string> all = dealt.Concat(deck.Skip(10).Select(c => c.toString())).ToList();
        Assert.Equal(52, all.Distinct().Count());
    }
}
