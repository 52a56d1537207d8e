// The online poker table's scene, as the lobby and the scene file would set it up.
using Casino;
using Poker;
using Sfs2X;
using UnityEngine;
using static Host.BaCayTable;

namespace Host
{
    public static class PokerTable
    {
        public const int MyId = 1;

        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game POKER, and the scene Poker: the scene
        /// component with its controllers; TableInfo label; Dealer button; Board (the community
        /// grid); Pot; Items; Seat0..Seat4 (Avatar with Name and Chip, Action, Kick, Message,
        /// FlyText, Cards, Chips; Seat0 is you). Card, chip and toy prefabs have blank art.
        /// </summary>
        public static PokerGameScene Build()
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = "POKER";

            GameObject root = new GameObject("Poker");
            root.SetActive(false);
            PokerGameScene scene = root.AddComponent<PokerGameScene>();
            PokerAvatarController avatars = root.AddComponent<PokerAvatarController>();
            PokerCardController cards = root.AddComponent<PokerCardController>();
            PokerChipController chips = root.AddComponent<PokerChipController>();
            root.AddComponent<PokerParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            foreach (string item in new[] { "HandItem", "EggItem", "GrenadeItem", "MissileItem", "BeerItem", "KissItem", "FlowerItem" })
            {
                StaticPrefab.prefabs["Prefabs/Casino/Items/" + item] = ToyPrefab(item);
            }

            scene.tableInfoLabel = Label(root, "TableInfo", "");
            scene.dealerButton = Child(root, "Dealer");
            scene.dealerButton.AddComponent<UISprite>().spriteName = "dealer";
            scene.dealerButton.transform.localPosition = new Vector3(0f, 150f, 0f);

            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            CasinoChipSpawn spawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            spawn.pooledObject = chipPrefab;
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab());
            Set(cards, "deckContainerScript", Grid(root, "Board"));
            CasinoAvatarContainer[] seats = new CasinoAvatarContainer[PokerConstant.TOTAL_POSITION];
            UICasinoGrid[] hands = new UICasinoGrid[seats.Length];
            CasinoChipContainer[] stacks = new CasinoChipContainer[seats.Length];
            for (int i = 0; i < seats.Length; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                double angle = System.Math.PI * (1.5 + 2.0 * i / seats.Length);
                seat.transform.localPosition = new Vector3((float)(300 * System.Math.Cos(angle)), (float)(200 * System.Math.Sin(angle)), 0f);
                seats[i] = Seat(seat);
                hands[i] = Grid(seat, "Cards");
                hands[i].isRotate = true;
                stacks[i] = ChipStack(seat, "Chips", spawn);
            }
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);
            Set(chips, "chipContainerScipts", stacks);

            root.SetActive(true);
            return scene;
        }

        static CasinoAvatarContainer Seat(GameObject seat)
        {
            PokerSeat avatar = seat.AddComponent<PokerSeat>();
            avatar.avatarButton = Button(seat, "Avatar", null, avatar.OnClickAvatarButton).gameObject;
            avatar.nameLabel = Label(avatar.avatarButton, "Name", "");
            avatar.chipLabel = Label(avatar.avatarButton, "Chip", "");
            avatar.actionButton = Button(seat, "Action", null, avatar.OnClickActionButton).gameObject;
            avatar.kickButton = Button(seat, "Kick", "Kick", avatar.OnClickKickButton).gameObject;
            avatar.thinkingObject = Child(seat, "Thinking");
            avatar.thinkingObject.AddComponent<UISprite>();
            avatar.foldTexture = Child(seat, "Fold");
            avatar.faultSprite = Child(seat, "Fault");
            avatar.decorTexture = Child(seat, "Decor");
            avatar.rankSprite = Child(seat, "Rank").AddComponent<UISprite>();
            avatar.levelUpSprite = Child(seat, "LevelUp").AddComponent<UISprite>();
            avatar.flyTextLabel = Label(seat, "FlyText", "");
            GameObject message = Child(seat, "Message");
            Set(avatar, "_messagePanel", message);
            Set(avatar, "_messageLabel", Label(message, "Text", ""));
            Set(avatar, "_flyTextPosition", new Vector3(0f, 60f, 0f));
            foreach (GameObject hidden in new[] { avatar.kickButton, avatar.foldTexture, avatar.faultSprite, avatar.decorTexture, message })
            {
                hidden.SetActive(false);
            }
            return avatar;
        }

        // A face-down card: blank art named by its sprite, two glow particles.
        static GameObject CardPrefab()
        {
            GameObject prefab = new GameObject("Card");
            PokerCard card = prefab.AddComponent<PokerCard>();
            card.sprite = prefab.AddComponent<UISprite>();
            Set(card, "FirstLightCircleParticle", Child(prefab, "Glow1").AddComponent<ParticleSystem>());
            Set(card, "SecondLightCircleParticle", Child(prefab, "Glow2").AddComponent<ParticleSystem>());
            return Engine.Prefab(prefab);
        }

        // A thrown toy: its sprite, the animation it plays on landing, a hit effect as first child.
        internal static GameObject ToyPrefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.AddComponent<UI2DSprite>();
            prefab.AddComponent<Animator>();
            Child(prefab, "Hit").AddComponent<ParticleSystem>();
            return Engine.Prefab(prefab);
        }

        static UICasinoGrid Grid(GameObject parent, string name)
        {
            UICasinoGrid grid = Child(parent, name).AddComponent<UICasinoGrid>();
            grid.hideInactive = false;
            grid.cellWidth = 30f;
            return grid;
        }
    }

    /// <summary>
    /// The poker scene's seat component (the game's own poker seat script is not in the sources;
    /// the shared seat does all a poker seat is asked to do here).
    /// </summary>
    public class PokerSeat : CasinoAvatarContainer
    {
    }
}
