// The Ba Cay table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using BaCay;
using Casino;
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
        /// Chips; Seat0 is you); Slider with Value and Quick0..Quick4; Raise, Flip and Show buttons.
        /// Card and chip prefabs have blank art.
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
            avatar.dealerSprite = Child(seat, "Dealer");
            avatar.dealerSprite.AddComponent<UISprite>();
            avatar.rankSprite = Child(seat, "Rank").AddComponent<UISprite>();
            avatar.levelUpSprite = Child(seat, "LevelUp").AddComponent<UISprite>();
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

        static CasinoChipContainer ChipStack(GameObject parent, string name, CasinoChipSpawn spawn)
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

        static UIButton Button(GameObject parent, string name, string text, EventDelegate.Callback onClick)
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

        static UILabel Label(GameObject parent, string name, string text)
        {
            UILabel label = Child(parent, name).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        static GameObject Child(GameObject parent, string name)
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
        static void Set(object target, string field, object value)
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
}
