// The Ba Cay table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using BaCay;
using Casino;
using FreeChip;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class BaCayTable
    {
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
            LogIn("BACAY");
            UICasinoGrid.moveTime = 0.3f;
            Music(CasinoAudioClipName.soundActorRotateRemind, CasinoAudioClipName.soundDealCard,
                CasinoAudioClipName.soundChipMoveToPot, CasinoAudioClipName.soundMoveWinnerChip,
                CasinoAudioClipName.soundReadyForNextGame);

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

            scene.timerController = Timer(root);

            CasinoChipSpawn spawn = ChipSpawn(root);
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab<BCCard>(true, true));
            Set(cards, "deckContainerScript", Grid<UIBCGrid>(root, "Deck"));
            BCAvatarContainer[] seats = new BCAvatarContainer[7];
            UICasinoGrid[] hands = new UICasinoGrid[7];
            CasinoChipContainer[] stacks = new CasinoChipContainer[7];
            for (int i = 0; i < 7; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                Place(seat, i, 7);
                seats[i] = Seat(seat);
                hands[i] = Grid<UIBCGrid>(seat, "Cards");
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

        // The shared seat with a dealer mark, its decor and level-up art named.
        static BCAvatarContainer Seat(GameObject seat)
        {
            BCAvatarContainer avatar = Seat<BCAvatarContainer>(seat, a => a.dealerSprite = Dealer(seat, null));
            avatar.decorTexture.AddComponent<UISprite>().spriteName = "decor";
            avatar.levelUpSprite.spriteName = "levelup";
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
            Toys();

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
