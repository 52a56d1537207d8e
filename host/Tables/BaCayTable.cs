// The Ba Cay table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using BaCay;
using Casino;
using FreeChip;
using Sfs2X;
using UnityEngine;

namespace Host
{
    public static class BaCayTable
    {
        public const int MyId = 1;

        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game BACAY, and the scene BaCay: the scene
        /// component with its controllers; GameName, MaxBet and TableInfo labels; Timer; Deck; Pot;
        /// Seat0..Seat6 (Avatar with Name and Chip, Action, Kick, Dealer, Message, FlyText, Cards,
        /// Chips; Seat0 is you); Slider with Value and Quick0..Quick4; Raise, Flip and Show buttons;
        /// a FreeChip button that opens the free-chip box, as the menu does. Card, chip and toy prefabs
        /// have blank art; the boxes (friend, decor, invite, free chips) are prefabs too (see Boxes).
        /// </summary>
        public static BCGameScene Build()
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = "BACAY";
            UICasinoGrid.moveTime = 0.3f;

            GameObject music = new GameObject("Music");
            music.SetActive(false);
            MusicManager musicManager = music.AddComponent<MusicManager>();
            musicManager.soundClip = new[]
            {
                Clip(CasinoAudioClipName.soundActorRotateRemind), Clip(CasinoAudioClipName.soundDealCard),
                Clip(CasinoAudioClipName.soundChipMoveToPot), Clip(CasinoAudioClipName.soundMoveWinnerChip),
                Clip(CasinoAudioClipName.soundReadyForNextGame)
            };
            music.SetActive(true);

            GameObject root = new GameObject("BaCay");
            root.SetActive(false);
            BCGameScene scene = root.AddComponent<BCGameScene>();
            BCAvatarController avatars = root.AddComponent<BCAvatarController>();
            BCCardController cards = root.AddComponent<BCCardController>();
            BCChipController chips = root.AddComponent<BCChipController>();
            root.AddComponent<BCParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));

            scene.lbGameName = Label(root, "GameName", "");
            scene.lbMaxBet = Label(root, "MaxBet", "");
            scene.tableInfoLabel = Label(root, "TableInfo", "");

            GameObject timer = Child(root, "Timer");
            scene.timerController = timer.AddComponent<TimerController>();
            scene.timerController.raisingObject = Child(timer, "Bar");
            scene.timerController.raisingObject.AddComponent<UISprite>();
            scene.timerController.numbers = Child(timer, "Seconds");
            scene.timerController.numbers.AddComponent<UILabel>();
            scene.timerController.numbers.AddComponent<TweenScale>();
            timer.SetActive(false);

            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            CasinoChipSpawn spawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            spawn.pooledObject = chipPrefab;
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab());
            Set(cards, "deckContainerScript", Grid(root, "Deck"));
            BCAvatarContainer[] seats = new BCAvatarContainer[7];
            UICasinoGrid[] hands = new UICasinoGrid[7];
            CasinoChipContainer[] stacks = new CasinoChipContainer[7];
            for (int i = 0; i < 7; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                double angle = System.Math.PI * (1.5 + 2.0 * i / 7);
                seat.transform.localPosition = new Vector3((float)(300 * System.Math.Cos(angle)), (float)(200 * System.Math.Sin(angle)), 0f);
                seats[i] = Seat(seat);
                hands[i] = Grid(seat, "Cards");
                stacks[i] = ChipStack(seat, "Chips", spawn);
            }
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);
            Set(chips, "chipContainerScipts", stacks);

            GameObject slider = Child(root, "Slider");
            scene.raiseUISlider = slider.AddComponent<UICasinoSlider>();
            scene.raiseUISlider.labelValue = Label(slider, "Value", "");
            scene.raiseUISlider.quickButtons = new UIButton[5];
            for (int i = 0; i < 5; i++)
            {
                scene.raiseUISlider.quickButtons[i] = Button(slider, "Quick" + i, "", null);
            }
            slider.SetActive(false);
            scene.raiseUIButton = Button(root, "Raise", "Raise", scene.OnClickRaiseButton);
            scene.flipCardUIButton = Button(root, "Flip", "Flip", scene.OnClickFlipCardButton);
            scene.showCardUIButton = Button(root, "Show", "Show", scene.OnClickShowCardButton);
            Button(root, "FreeChip", "Free chips", () => StaticGameObject.GetGameObject(FreeChipBox));
            Boxes();

            root.SetActive(true);
            return scene;
        }

        static BCAvatarContainer Seat(GameObject seat)
        {
            BCAvatarContainer avatar = seat.AddComponent<BCAvatarContainer>();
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
            avatar.decorTexture.AddComponent<UISprite>().spriteName = "decor";
            avatar.dealerSprite = Child(seat, "Dealer");
            avatar.dealerSprite.AddComponent<UISprite>();
            avatar.rankSprite = Child(seat, "Rank").AddComponent<UISprite>();
            avatar.levelUpSprite = Child(seat, "LevelUp").AddComponent<UISprite>();
            avatar.levelUpSprite.spriteName = "levelup";
            avatar.flyTextLabel = Label(seat, "FlyText", "");
            GameObject message = Child(seat, "Message");
            Set(avatar, "_messagePanel", message);
            Set(avatar, "_messageLabel", Label(message, "Text", ""));
            Set(avatar, "_flyTextPosition", new Vector3(0f, 60f, 0f));
            foreach (GameObject hidden in new[] { avatar.kickButton, avatar.foldTexture, avatar.faultSprite, avatar.decorTexture, avatar.dealerSprite, message })
            {
                hidden.SetActive(false);
            }
            return avatar;
        }

        public const string FreeChipBox = "Prefabs/FreeChip/Boxs/FreeChipInstallBox";

        /// <summary>
        /// The box prefabs the table opens by path, each with a Close button and its rows' prefab:
        /// FriendBox (Name, Chip, Toys: a Toy row per toy), DecorBox (Decors: a Decor row with Price
        /// and Chosen), InviteBox (Users: a User row with Name), FreeChipInstallBox (tabs FreeChipGame
        /// and FreeChipApplication, Rows: a FreeChipInstallItem row with No, Name, Description, Chip,
        /// Action); and the toys' flying items.
        /// </summary>
        static void Boxes()
        {
            foreach (string item in new[] { "HandItem", "EggItem", "GrenadeItem", "MissileItem", "BeerItem", "KissItem", "FlowerItem" })
            {
                StaticPrefab.prefabs["Prefabs/Casino/Items/" + item] = PokerTable.ToyPrefab(item);
            }

            GameObject friend = Box("FriendBox");
            CasinoFriendBox friendBox = friend.AddComponent<CasinoFriendBox>();
            friendBox.nameLabel = Label(friend, "Name", "");
            friendBox.chipLabel = Label(friend, "Chip", "");
            friendBox.toyGrid = Child(friend, "Toys").AddComponent<UIGrid>();
            GameObject toy = Row("Toy");
            Set(toy.AddComponent<CasinoToyItem>(), "_avatarTexture", Child(toy, "Image"));
            Calls(toy, toy.GetComponent<CasinoToyItem>(), "onClickToy");
            friendBox.toyItemPrefab = Engine.Prefab(toy);
            Register("Prefabs/Casino/Boxs/FriendBox", friend, friendBox);

            GameObject decor = Box("DecorBox");
            CasinoDecorBox decorBox = decor.AddComponent<CasinoDecorBox>();
            decorBox.decorGrid = Child(decor, "Decors").AddComponent<UIGrid>();
            GameObject decorRow = Row("Decor");
            CasinoDecorItem decorItem = decorRow.AddComponent<CasinoDecorItem>();
            Set(decorItem, "_decorTexture", Child(decorRow, "Image"));
            GameObject chosen = Child(decorRow, "Chosen");
            chosen.AddComponent<UISprite>().spriteName = "chosen";
            Set(decorItem, "_chooseDecor", chosen);
            Set(decorItem, "_priceLabel", Label(decorRow, "Price", "").gameObject);
            Calls(decorRow, decorItem, "OnClickDecor");
            decorBox.decorItemPrefab = Engine.Prefab(decorRow);
            Register("Prefabs/Casino/Boxs/DecorBox", decor, decorBox);

            GameObject invite = Box("InviteBox");
            InviteBox inviteBox = invite.AddComponent<InviteBox>();
            inviteBox.userGrid = Child(invite, "Users").AddComponent<UIGrid>();
            GameObject user = Row("User");
            Label(user, "Name", "");
            inviteBox.userItemPrefab = Engine.Prefab(user);
            Register("Prefabs/Joker2x/Boxs/InviteBox", invite, inviteBox);

            GameObject freeChip = Box("FreeChipInstallBox");
            FreeChipInstallBox freeChipBox = freeChip.AddComponent<FreeChipInstallBox>();
            foreach (string tab in new[] { FreeChipInstallBox.FREE_CHIP_GAME, FreeChipInstallBox.FREE_CHIP_APPLICATION })
            {
                Calls(Button(freeChip, tab, tab, null).gameObject, freeChipBox, "OnTabChange");
            }
            freeChipBox.scrollView = Child(freeChip, "Rows");
            freeChipBox.scrollView.AddComponent<ScrollViewCommon>();
            GameObject offer = Row("FreeChipInstallItem");
            FreeChipInstallItem offerItem = offer.AddComponent<FreeChipInstallItem>();
            offerItem.orderNumberLabel = Label(offer, "No", "").gameObject;
            offerItem.nameLabel = Label(offer, "Name", "").gameObject;
            offerItem.descriptionLabel = Label(offer, "Description", "").gameObject;
            offerItem.chipLabel = Label(offer, "Chip", "").gameObject;
            offerItem.iconTexture = Child(offer, "Icon");
            offerItem.dola = Child(offer, "Dola");
            offerItem.labelButton = Label(offer, "Action", "").gameObject;
            Calls(offer, offerItem, "OpenLink");
            StaticPrefab.prefabs["Prefabs/FreeChip/GameItem/FreeChipInstallItem"] = Engine.Prefab(offer);
            Register(FreeChipBox, freeChip, freeChipBox);
        }

        // A box is inactive in its prefab; StaticGameObject shows its copy.
        static GameObject Box(string name)
        {
            GameObject box = new GameObject(name);
            box.SetActive(false);
            return box;
        }

        static void Register(string path, GameObject box, BaseBox script)
        {
            Calls(Button(box, "Close", "Close", null).gameObject, script, "CloseBox");
            StaticPrefab.prefabs[path] = Engine.Prefab(box);
        }

        // A list row: a button over the whole row.
        static GameObject Row(string name)
        {
            GameObject row = new GameObject(name);
            row.AddComponent<UIButton>();
            row.AddComponent<BoxCollider>();
            return row;
        }

        static void Calls(GameObject button, MonoBehaviour target, string method)
        {
            ClickCall call = button.AddComponent<ClickCall>();
            call.target = target;
            call.method = method;
        }

        // A face-down card: blank art named by its sprite, two glow particles, a collider for presses.
        static GameObject CardPrefab()
        {
            GameObject prefab = new GameObject("Card");
            BCCard card = prefab.AddComponent<BCCard>();
            card.sprite = prefab.AddComponent<UISprite>();
            prefab.AddComponent<BoxCollider>();
            Set(card, "FirstLightCircleParticle", Child(prefab, "Glow1").AddComponent<ParticleSystem>());
            Set(card, "SecondLightCircleParticle", Child(prefab, "Glow2").AddComponent<ParticleSystem>());
            return Engine.Prefab(prefab);
        }

        static UIBCGrid Grid(GameObject parent, string name)
        {
            UIBCGrid grid = Child(parent, name).AddComponent<UIBCGrid>();
            grid.hideInactive = false;
            grid.cellWidth = 30f;
            return grid;
        }

        internal static CasinoChipContainer ChipStack(GameObject parent, string name, CasinoChipSpawn spawn)
        {
            GameObject go = Child(parent, name);
            CasinoChipContainer stack = go.AddComponent<CasinoChipContainer>();
            stack.chipSpawn = spawn;
            stack.chipGrid = Child(go, "Grid").AddComponent<UIChipGrid>();
            stack.chipValueBackground = Child(go, "Background").AddComponent<UISprite>();
            stack.chipValueLabel = Label(go, "Value", "");
            go.AddComponent<ChipValueBinding>();
            return stack;
        }

        internal static UIButton Button(GameObject parent, string name, string text, EventDelegate.Callback onClick)
        {
            GameObject go = Child(parent, name);
            UIButton button = go.AddComponent<UIButton>();
            go.AddComponent<BoxCollider>();
            if (text != null)
            {
                Label(go, "Label", text);
            }
            if (onClick != null)
            {
                EventDelegate.Add(button.onClick, onClick);
            }
            return button;
        }

        internal static UILabel Label(GameObject parent, string name, string text)
        {
            UILabel label = Child(parent, name).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        internal static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }

        // A serialized field the scene file sets, private or protected in the game's classes.
        internal static void Set(object target, string field, object value)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }
    }

    /// <summary>
    /// The scene's binding of a chip stack's label to its counted value (NGUI's PropertyBinding).
    /// </summary>
    public class ChipValueBinding : MonoBehaviour
    {
        void LateUpdate()
        {
            CasinoChipContainer stack = GetComponent<CasinoChipContainer>();
            stack.chipValueLabel.text = stack.showValue == 0 ? "" : stack.ShowValueFormat;
        }
    }

    /// <summary>
    /// A button's onClick set in a prefab (NGUI keeps it as target and method name, so each copy
    /// calls its own copy of the target).
    /// </summary>
    public class ClickCall : MonoBehaviour
    {
        public MonoBehaviour target;
        public string method;

        void Awake()
        {
            EventDelegate.Add(GetComponent<UIButton>().onClick, Call);
        }

        void Call()
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
        }
    }
}
