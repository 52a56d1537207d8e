// The offline poker table's scene, as its scene file would set it up.
using System.IO;
using System.Runtime.CompilerServices;
using PokerOffline;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class OfflinePokerTable
    {
        static readonly string[] Buttons = { "Fold", "Call", "Raise" };

        /// <summary>
        /// Table (manager, avatar and card controllers) with Seat0..Seat4 (Name and Money labels,
        /// Cards grid; Seat0 is you) and Buttons/Fold|Call|Raise (label, icon); an inactive Card
        /// prefab with blank art showing "back"; the bot names from src/PokerOffline/nameData.txt.
        /// </summary>
        public static PokerOfflineGameManager Build()
        {
            GameObject prefab = new GameObject("Card");
            UISprite back = prefab.AddComponent<UISprite>();
            back.spriteName = "back";
            prefab.AddComponent<PKO_Card>().sprite = back;
            prefab.SetActive(false);

            GameObject table = new GameObject("Table");
            PKO_AvatarController avatars = table.AddComponent<PKO_AvatarController>();
            PKO_CardController cards = table.AddComponent<PKO_CardController>();
            avatars.avatarContainers = new PKO_AvatarContainer[5];
            cards.cardContainerGrids = new UIGrid[5];
            cards.cardPrefab = prefab;
            for (int i = 0; i < 5; i++)
            {
                GameObject seat = Child(table, "Seat" + i);
                PKO_AvatarContainer avatar = seat.AddComponent<PKO_AvatarContainer>();
                avatar.nameLabel = Child(seat, "Name").AddComponent<UILabel>();
                avatar.moneyLabel = Child(seat, "Money").AddComponent<UILabel>();
                avatars.avatarContainers[i] = avatar;
                cards.cardContainerGrids[i] = Child(seat, "Cards").AddComponent<UIGrid>();
            }

            PokerOfflineGameManager manager = table.AddComponent<PokerOfflineGameManager>();
            manager.nameData = new TextAsset(File.ReadAllText(NamesFile()));
            GameObject buttons = Child(table, "Buttons");
            manager.functionButtonArr = new Transform[Buttons.Length];
            for (int i = 0; i < Buttons.Length; i++)
            {
                GameObject button = Child(buttons, Buttons[i]);
                button.AddComponent<UIButton>();
                button.AddComponent<BoxCollider>();
                GameObject label = Child(button, "Label");
                label.AddComponent<UILabel>().text = Buttons[i];
                Child(label, "Icon").AddComponent<UISprite>();
                manager.functionButtonArr[i] = button.transform;
            }
            return manager;
        }

        // The names file ships with the game's sources; found from this file's place in the tree.
        static string NamesFile([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "..", "src", "PokerOffline", "nameData.txt");
        }
    }
}
