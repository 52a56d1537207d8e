// The offline Tien Len scene as Unity would load it: the table with four seats (seat 0 yours), the card
// prefab, the pots, the buttons wired to the table's handlers and the serialized fields set.
using SouthernPoker;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class OfflineTienLenTable
    {
        public static OfflineTable Build()
        {
            // Built inactive, so that Awake runs on activation with every serialized field set.
            GameObject root = new GameObject("OfflineTable");
            root.SetActive(false);
            OfflineTable table = root.AddComponent<OfflineTable>();

            GameObject cardPrefab = new GameObject("Card");
            OfflineCard card = cardPrefab.AddComponent<OfflineCard>();
            cardPrefab.AddComponent<BoxCollider2D>();
            Set(card, "front", Sprite(cardPrefab.transform, "Front", null));
            Set(card, "back", Sprite(cardPrefab.transform, "Back", "back"));
            table.CardPref = Engine.Prefab(cardPrefab).GetComponent<OfflineCard>();

            table.potObject = Child(root.transform, "Pot");
            table.potObject.AddComponent<UIGrid>();
            Set(table, "potTempUIGrid", Child(root.transform, "PotTemp").AddComponent<UIGrid>());

            Transform players = Child(root.transform, "Players").transform;
            OfflinePlayer[] seats = new OfflinePlayer[4];
            for (int i = 0; i < seats.Length; i++)
            {
                seats[i] = Seat(players, i);
            }
            Set(table, "activePlayer", seats);

            Set(table, "playButton", Button(root.transform, "Play", table.playButtonClick, false));
            Set(table, "passButton", Button(root.transform, "Pass", table.passButtonClick, false));
            Set(table, "finishButton", Button(root.transform, "Finish", table.Finish, false));
            UIButton volume = Button(root.transform, "Volume", table.toggleVolume, true);
            Set(table, "volumeOn", Sprite(volume.transform, "On", "volume_on"));
            Set(table, "volumeOff", Sprite(volume.transform, "Off", "volume_off"));
            Button(root.transform, "Back", table.BackToMenu, true);
            Set(table, "gameOverLabel", Label(root.transform, "GameOver", ""));
            GameObject scoreBoard = Child(root.transform, "ScoreBoard");
            Label(scoreBoard.transform, "Title", "Score board");
            Set(table, "scoreBoard", scoreBoard);
            Set(table, "firework", Child(root.transform, "Firework").AddComponent<ParticleSystem>());
            Set(table, "fireworkSound", new AudioClip { name = "firework" });
            Set(table, "dealStartCardClip", new AudioClip { name = "dealStartCard" });
            Set(table, "goToPotClip", new AudioClip { name = "goToPot" });
            Set(table, "AppTopBanner", Sprite(root.transform, "AppTopBanner", "app_banner").transform);
            Set(table, "AppBottomBanner", Sprite(root.transform, "AppBottomBanner", "app_banner").transform);

            root.SetActive(true);
            // The deck's clones are named "Card" like the prefab, so paths read ".../Hand/Card[3]".
            foreach (Transform t in table.potObject.transform)
            {
                t.name = "Card";
            }
            return table;
        }

        static OfflinePlayer Seat(Transform parent, int index)
        {
            GameObject go = Child(parent, "Player" + index);
            OfflinePlayer player = go.AddComponent<OfflinePlayer>();
            player.isBot = index > 0;
            Set(player, "nickName", index == 0 ? "You" : "Bot" + index);
            Set(player, "hand", Child(go.transform, "Hand").transform);
            Set(player, "nickLabel", Label(go.transform, "Name", ""));
            Set(player, "scoreLabel", Label(go.transform, "Score", ""));
            Set(player, "passIcon", Inactive(Sprite(go.transform, "Pass", "pass")));
            Set(player, "fireIcon", Inactive(Sprite(go.transform, "Turn", "turn")));
            Set(player, "flyLabel", Inactive(Label(go.transform, "Fly", "")).GetComponent<UILabel>());
            return player;
        }

        static GameObject Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            return go;
        }

        static GameObject Inactive(Component c)
        {
            c.gameObject.SetActive(false);
            return c.gameObject;
        }

        static UISprite Sprite(Transform parent, string name, string spriteName)
        {
            UISprite sprite = Child(parent, name).AddComponent<UISprite>();
            sprite.spriteName = spriteName;
            return sprite;
        }

        static UILabel Label(Transform parent, string name, string text)
        {
            UILabel label = Child(parent, name).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        static UIButton Button(Transform parent, string name, EventDelegate.Callback onClick, bool active)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<BoxCollider>();
            UIButton button = go.AddComponent<UIButton>();
            EventDelegate.Add(button.onClick, onClick);
            go.SetActive(active);
            return button;
        }
    }
}
