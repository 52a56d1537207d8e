// The Lieng table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using Casino;
using Lieng;
using Sfs2X;
using UnityEngine;

namespace Host
{
    public static class LiengTable
    {
        public const int MyId = 1;

        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game LIENG, and the scene Lieng: the scene
        /// component with its controllers; TableInfo label; Deck; Pot; Seat0..Seat6 (Avatar with
        /// Name and Chip, Action, Kick, Dealer, Fold, Message, FlyText, Cards, Chips; Seat0 is you);
        /// Slider with Value, AllIn and Quick0..Quick4; Check, Raise, Fold and Flip buttons; the
        /// instant-win effect. Card and chip prefabs have blank art.
        /// </summary>
        public static LiengGameScene Build()
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = "LIENG";
            UICasinoGrid.moveTime = 0.3f;

            GameObject music = new GameObject("Music");
            music.SetActive(false);
            music.AddComponent<MusicManager>().soundClip = new[]
            {
                Clip(CasinoAudioClipName.soundActorRotateRemind), Clip(CasinoAudioClipName.soundDealCard),
                Clip(CasinoAudioClipName.soundChipMoveToPot), Clip(CasinoAudioClipName.soundMoveWinnerChip),
                Clip(CasinoAudioClipName.soundReadyForNextGame)
            };
            music.SetActive(true);

            GameObject root = new GameObject("Lieng");
            root.SetActive(false);
            LiengGameScene scene = root.AddComponent<LiengGameScene>();
            LiengAvatarController avatars = root.AddComponent<LiengAvatarController>();
            LiengCardController cards = root.AddComponent<LiengCardController>();
            LiengChipController chips = root.AddComponent<LiengChipController>();
            LiengParticleController particles = root.AddComponent<LiengParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            scene.tableInfoLabel = Label(root, "TableInfo", "");

            GameObject instantWin = Child(root, "InstantWin");
            Set(particles, "instantWinParticle", instantWin.AddComponent<ParticleSystem>());
            Set(particles, "instantWinSprite", instantWin);
            instantWin.SetActive(false);

            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            CasinoChipSpawn spawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            spawn.pooledObject = chipPrefab;
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab());
            Set(cards, "deckContainerScript", Grid(root, "Deck"));
            LiengAvatarContainer[] seats = new LiengAvatarContainer[7];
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
            slider.AddComponent<BoxCollider>();
            scene.raiseUISlider = slider.AddComponent<UICasinoSlider>();
            scene.raiseUISlider.labelValue = Label(slider, "Value", "");
            scene.allinLabel = Label(slider, "AllIn", "");
            scene.raiseUISlider.quickButtons = new UIButton[5];
            for (int i = 0; i < 5; i++)
            {
                scene.raiseUISlider.quickButtons[i] = Button(slider, "Quick" + i, "", null);
            }
            slider.SetActive(false);
            scene.checkButton = Button(root, "Check", LiengLanguage.CHECK, scene.OnClickCheckButton);
            scene.raiseUIButton = Button(root, "Raise", LiengLanguage.RAISE, scene.OnClickRaiseButton);
            scene.foldButton = Button(root, "Fold", LiengLanguage.FOLD, scene.OnClickFoldButton);
            Button(root, "Flip", "Flip", scene.OnClickFlipCardButton);

            root.SetActive(true);
            return scene;
        }

        static LiengAvatarContainer Seat(GameObject seat)
        {
            LiengAvatarContainer avatar = seat.AddComponent<LiengAvatarContainer>();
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
            avatar.dealerSprite.AddComponent<UISprite>().spriteName = "dealer";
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

        // A face-down card: blank art on its first child "Sprite" (dimmed when folded), a collider for presses.
        static GameObject CardPrefab()
        {
            GameObject prefab = new GameObject("Card");
            LiengCard card = prefab.AddComponent<LiengCard>();
            card.sprite = Child(prefab, "Sprite").AddComponent<UISprite>();
            prefab.AddComponent<BoxCollider>();
            return Engine.Prefab(prefab);
        }

        static UILiengGrid Grid(GameObject parent, string name)
        {
            UILiengGrid grid = Child(parent, name).AddComponent<UILiengGrid>();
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

        // A button as the scene's: sprite (dimmed when off), collider, "Label" child, handler.
        static UIButton Button(GameObject parent, string name, string text, EventDelegate.Callback onClick)
        {
            GameObject go = Child(parent, name);
            UIButton button = go.AddComponent<UIButton>();
            go.AddComponent<UISprite>();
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
}
