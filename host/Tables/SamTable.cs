// The Sam table's scene, as the lobby and the scene file would set it up.
using System.Reflection;
using Casino;
using Sam;
using Sfs2X;
using UnityEngine;

namespace Host
{
    public static class SamTable
    {
        public const int MyId = 1;

        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game SAM, and the scene Sam: the scene
        /// component with its controllers; TableInfo label; Timer (the shared declare timer); Deck,
        /// History1 (last play) and History2 piles; Seat0..Seat3 (Avatar with Name and Chip, Action,
        /// Kick, Thinking, Fold, Fault, CallSam, Message, FlyText, Cards; Seat0 is you and only its
        /// cards take presses); Play, Pass and Sort buttons; SamWidget with Sam and Cancel buttons;
        /// LightBox and InstantWin effects. Card and chip prefabs have blank art.
        /// </summary>
        public static SAMGameScene Build()
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = "SAM";
            UICasinoGrid.moveTime = 0.3f;

            GameObject music = new GameObject("Music");
            music.SetActive(false);
            MusicManager musicManager = music.AddComponent<MusicManager>();
            musicManager.soundClip = new[]
            {
                Clip(CasinoAudioClipName.soundActorRotateRemind), Clip(CasinoAudioClipName.soundActorRotateBegin),
                Clip(CasinoAudioClipName.soundDealCard), Clip(CasinoAudioClipName.soundMoveWinnerChip),
                Clip(CasinoAudioClipName.soundReadyForNextGame)
            };
            music.SetActive(true);

            GameObject root = new GameObject("Sam");
            root.SetActive(false);
            SAMGameScene scene = root.AddComponent<SAMGameScene>();
            SAMAvatarController avatars = root.AddComponent<SAMAvatarController>();
            SAMCardController cards = root.AddComponent<SAMCardController>();
            SAMChipController chips = root.AddComponent<SAMChipController>();
            SAMParticleController particles = root.AddComponent<SAMParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));

            scene.tableInfoLabel = Label(root, "TableInfo", "");
            scene.timerController = Timer(root);

            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            CasinoChipSpawn spawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            spawn.pooledObject = chipPrefab;
            chips.chipSpawn = spawn;
            Set(chips, "chipContainerScipts", new CasinoChipContainer[0]);

            Set(cards, "cardPrefab", CardPrefab<SAMCard>());
            Set(cards, "deckContainerScript", Grid<UISAMGrid>(root, "Deck"));
            Set(cards, "history1CardScript", Grid<UISAMGrid>(root, "History1"));
            Set(cards, "history2CardScript", Grid<UISAMGrid>(root, "History2"));
            SAMAvatarContainer[] seats = new SAMAvatarContainer[4];
            UISAMGrid[] hands = new UISAMGrid[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                seats[i] = Seat<SAMAvatarContainer>(seat);
                seats[i].callSamSprite = Child(seat, "CallSam");
                seats[i].callSamSprite.AddComponent<UISprite>().spriteName = "call_sam";
                hands[i] = Grid<UISAMGrid>(seat, "Cards");
            }
            hands[0].hasChildBoxCollider = true;
            hands[0].sorting = UIGrid.Sorting.Custom;
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);

            Set(particles, "lightBox", Child(root, "LightBox").AddComponent<ParticleSystem>());
            Set(particles, "instantWinParticle", Child(root, "InstantWin").AddComponent<ParticleSystem>());
            GameObject instantWinSprite = Child(root, "InstantWinSprite");
            instantWinSprite.AddComponent<UISprite>().spriteName = "instant_win";
            instantWinSprite.SetActive(false);
            Set(particles, "instantWinSprite", instantWinSprite);

            scene.playUIButton = Button(root, "Play", "Play", scene.OnClickPlayButton);
            scene.passUIButton = Button(root, "Pass", "Pass", scene.OnClickPassButton);
            scene.sortUIButton = Button(root, "Sort", "Sort", scene.OnClickSortButton);
            scene.sortUIButton.gameObject.SetActive(false);
            scene.samWidget = Child(root, "SamWidget");
            Button(scene.samWidget, "Sam", "Sam", scene.OnClickSamButton);
            Button(scene.samWidget, "Cancel", "Cancel", scene.OnClickCancelSamButton);
            scene.samWidget.SetActive(false);

            root.SetActive(true);
            return scene;
        }

        // The helpers below are the scene parts every card table has; the Tien Len table can use them.

        internal static TimerController Timer(GameObject root)
        {
            GameObject timer = Child(root, "Timer");
            TimerController controller = timer.AddComponent<TimerController>();
            controller.raisingObject = Child(timer, "Bar");
            controller.raisingObject.AddComponent<UISprite>();
            controller.numbers = Child(timer, "Seconds");
            controller.numbers.AddComponent<UILabel>();
            controller.numbers.AddComponent<TweenScale>();
            timer.SetActive(false);
            return controller;
        }

        internal static T Seat<T>(GameObject seat) where T : CasinoAvatarContainer
        {
            T avatar = seat.AddComponent<T>();
            avatar.avatarButton = Button(seat, "Avatar", null, avatar.OnClickAvatarButton).gameObject;
            avatar.nameLabel = Label(avatar.avatarButton, "Name", "");
            avatar.chipLabel = Label(avatar.avatarButton, "Chip", "");
            avatar.actionButton = Button(seat, "Action", null, avatar.OnClickActionButton).gameObject;
            avatar.kickButton = Button(seat, "Kick", "Kick", avatar.OnClickKickButton).gameObject;
            avatar.thinkingObject = Child(seat, "Thinking");
            avatar.thinkingObject.AddComponent<UISprite>();
            avatar.foldTexture = Child(seat, "Fold");
            avatar.foldTexture.AddComponent<UISprite>().spriteName = "fold";
            avatar.faultSprite = Child(seat, "Fault");
            avatar.faultSprite.AddComponent<UISprite>().spriteName = "fault";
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

        // A face-down card: blank art named by its sprite, a collider for presses.
        internal static GameObject CardPrefab<T>() where T : CasinoCard
        {
            GameObject prefab = new GameObject("Card");
            T card = prefab.AddComponent<T>();
            card.sprite = prefab.AddComponent<UISprite>();
            prefab.AddComponent<BoxCollider>();
            return Engine.Prefab(prefab);
        }

        internal static T Grid<T>(GameObject parent, string name) where T : UICasinoGrid
        {
            T grid = Child(parent, name).AddComponent<T>();
            grid.hideInactive = false;
            grid.cellWidth = 30f;
            return grid;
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
}
