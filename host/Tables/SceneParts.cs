// The scene parts the table builders share, as the scene files make them.
using System.Reflection;
using Casino;
using Sfs2X;
using UnityEngine;

namespace Host
{
    internal static class SceneParts
    {
        public const int MyId = 1;

        // A stand-in client logged in as "you" (id 1), in the game that id names.
        internal static void LogIn(string gameId)
        {
            SmartFoxConnection.Connection = new SmartFox();
            SmartFoxConnection.Connection.LogIn(MyId, "you");
            Context.currentGameId = gameId;
        }

        // The music manager with blank clips of those names.
        internal static void Music(params string[] clips)
        {
            GameObject music = new GameObject("Music");
            music.SetActive(false);
            music.AddComponent<MusicManager>().soundClip = System.Array.ConvertAll(clips, name => new AudioClip { name = name });
            music.SetActive(true);
        }

        // The chip prefab with blank art and the root's ChipSpawn that pools it.
        internal static CasinoChipSpawn ChipSpawn(GameObject root)
        {
            GameObject chipPrefab = new GameObject("Chip");
            chipPrefab.AddComponent<UISprite>();
            Engine.Prefab(chipPrefab);
            CasinoChipSpawn spawn = Child(root, "ChipSpawn").AddComponent<CasinoChipSpawn>();
            spawn.pooledObject = chipPrefab;
            return spawn;
        }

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

        // A seat: Avatar (Name, Chip), Action, Kick, Thinking, Fold, Fault, Decor, what `dealer` adds,
        // Rank, LevelUp, FlyText, Message; the kick button, marks and message hidden.
        internal static T Seat<T>(GameObject seat, System.Action<T> dealer = null) where T : CasinoAvatarContainer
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
            avatar.faultSprite = Child(seat, "Fault");
            avatar.decorTexture = Child(seat, "Decor");
            if (dealer != null)
            {
                dealer(avatar);
            }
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

        // A seat's dealer mark, hidden.
        internal static GameObject Dealer(GameObject seat, string spriteName)
        {
            GameObject dealer = Child(seat, "Dealer");
            dealer.AddComponent<UISprite>().spriteName = spriteName;
            dealer.SetActive(false);
            return dealer;
        }

        // Seat i of n on an ellipse round the table, the first at the bottom.
        internal static void Place(GameObject seat, int i, int n)
        {
            double angle = System.Math.PI * (1.5 + 2.0 * i / n);
            seat.transform.localPosition = new Vector3((float)(300 * System.Math.Cos(angle)), (float)(200 * System.Math.Sin(angle)), 0f);
        }

        // A face-down card: blank art named by its sprite, a collider for presses if `pressable`,
        // two glow particles if `glow`.
        internal static GameObject CardPrefab<T>(bool pressable = true, bool glow = false) where T : CasinoCard
        {
            GameObject prefab = new GameObject("Card");
            T card = prefab.AddComponent<T>();
            card.sprite = prefab.AddComponent<UISprite>();
            if (pressable)
            {
                prefab.AddComponent<BoxCollider>();
            }
            if (glow)
            {
                Set(card, "FirstLightCircleParticle", Child(prefab, "Glow1").AddComponent<ParticleSystem>());
                Set(card, "SecondLightCircleParticle", Child(prefab, "Glow2").AddComponent<ParticleSystem>());
            }
            return Engine.Prefab(prefab);
        }

        // The thrown toys' prefabs, by the paths the item controller loads them from.
        internal static void Toys()
        {
            foreach (string item in new[] { "HandItem", "EggItem", "GrenadeItem", "MissileItem", "BeerItem", "KissItem", "FlowerItem" })
            {
                StaticPrefab.prefabs["Prefabs/Casino/Items/" + item] = ToyPrefab(item);
            }
        }

        // A thrown toy: its sprite, the animation it plays on landing, a hit effect as first child.
        static GameObject ToyPrefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.AddComponent<UI2DSprite>();
            prefab.AddComponent<Animator>();
            Child(prefab, "Hit").AddComponent<ParticleSystem>();
            return Engine.Prefab(prefab);
        }

        internal static T Grid<T>(GameObject parent, string name) where T : UICasinoGrid
        {
            T grid = Child(parent, name).AddComponent<T>();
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
}
