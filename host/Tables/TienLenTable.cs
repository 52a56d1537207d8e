// The online Tien Len table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using Casino;
using Sfs2X;
using TienLen;
using UnityEngine;

namespace Host
{
    public static class TienLenTable
    {
        public const int MyId = 1;

        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game TLMN, and the scene TienLen: the scene
        /// component with its controllers; TableInfo label; Deck, History1 (the last play) and
        /// History2 (the one before); Seat0..Seat3 (Avatar with Name and Chip, Action, Kick,
        /// Thinking, Fold, Fault, Message, FlyText, Cards; Seat0 is you, its cards pressable);
        /// Play, Pass, Sort and Hint buttons; InstantWin and LightBox effects. Card and chip
        /// prefabs have blank art.
        /// </summary>
        public static TLGameScene Build()
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = "TLMN";
            UICasinoGrid.moveTime = 0.3f;

            GameObject music = new GameObject("Music");
            music.SetActive(false);
            music.AddComponent<MusicManager>().soundClip = new[]
            {
                Clip(CasinoAudioClipName.soundActorRotateBegin), Clip(CasinoAudioClipName.soundActorRotateRemind),
                Clip(CasinoAudioClipName.soundDealCard),
                Clip(CasinoAudioClipName.soundMoveWinnerChip), Clip(CasinoAudioClipName.soundReadyForNextGame)
            };
            music.SetActive(true);

            GameObject root = new GameObject("TienLen");
            root.SetActive(false);
            TLGameScene scene = root.AddComponent<TLGameScene>();
            TLAvatarController avatars = root.AddComponent<TLAvatarController>();
            TLCardController cards = root.AddComponent<TLCardController>();
            TLChipController chips = root.AddComponent<TLChipController>();
            TLParticleController particles = root.AddComponent<TLParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            scene.tableInfoLabel = Label(root, "TableInfo", "");

            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            chips.chipSpawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            chips.chipSpawn.pooledObject = chipPrefab;
            Set(chips, "chipContainerScipts", new CasinoChipContainer[0]);

            GameObject instantWin = Child(root, "InstantWin");
            Set(particles, "instantWinParticle", instantWin.AddComponent<ParticleSystem>());
            Set(particles, "instantWinSprite", Label(instantWin, "Text", "Instant win!").gameObject);
            Set(particles, "lightBox", Child(root, "LightBox").AddComponent<ParticleSystem>());

            Set(cards, "cardPrefab", CardPrefab());
            Set(cards, "deckContainerScript", Grid(root, "Deck", false));
            Set(cards, "history1CardScript", Grid(root, "History1", false));
            Set(cards, "history2CardScript", Grid(root, "History2", false));
            CasinoAvatarContainer[] seats = new CasinoAvatarContainer[4];
            UICasinoGrid[] hands = new UICasinoGrid[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                seats[i] = Seat(seat);
                hands[i] = Grid(seat, "Cards", i == 0);
            }
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);

            scene.playUIButton = Button(root, "Play", "Play", scene.OnClickPlayButton);
            scene.passUIButton = Button(root, "Pass", "Pass", scene.OnClickPassButton);
            scene.sortUIButton = Button(root, "Sort", "Sort", scene.OnClickSortButton);
            Button(root, "Hint", "Hint", () => cards.SuggestCards());

            root.SetActive(true);
            scene.sortUIButton.gameObject.SetActive(false);
            instantWin.SetActive(false);
            return scene;
        }

        static CasinoAvatarContainer Seat(GameObject seat)
        {
            TLAvatarContainer avatar = seat.AddComponent<TLAvatarContainer>();
            avatar.avatarButton = Button(seat, "Avatar", null, avatar.OnClickAvatarButton).gameObject;
            avatar.nameLabel = Label(avatar.avatarButton, "Name", "");
            avatar.chipLabel = Label(avatar.avatarButton, "Chip", "");
            avatar.actionButton = Button(seat, "Action", null, avatar.OnClickActionButton).gameObject;
            avatar.kickButton = Button(seat, "Kick", "Kick", avatar.OnClickKickButton).gameObject;
            avatar.thinkingObject = Child(seat, "Thinking");
            avatar.thinkingObject.AddComponent<UISprite>();
            avatar.foldTexture = Label(seat, "Fold", "Pass").gameObject;
            avatar.faultSprite = Label(seat, "Fault", "Fault").gameObject;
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

        // A card: blank art named by its sprite ("card_back" or the code, e.g. "7h"), a collider for presses.
        static GameObject CardPrefab()
        {
            GameObject prefab = new GameObject("Card");
            prefab.AddComponent<TLCard>().sprite = prefab.AddComponent<UISprite>();
            prefab.AddComponent<BoxCollider>();
            return Engine.Prefab(prefab);
        }

        static UITLGrid Grid(GameObject parent, string name, bool isPressable)
        {
            UITLGrid grid = Child(parent, name).AddComponent<UITLGrid>();
            grid.hideInactive = false;
            grid.cellWidth = 30f;
            grid.hasChildBoxCollider = isPressable;
            return grid;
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
}
