// The menu scene's parts that the menu screens (not in the sources) use, as the scene would hold them.
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class MenuTable
    {
        /// <summary>
        /// Menu: Language (a popup list with LanguageSelection); Login, InviteFriend, InviteFriendSelector,
        /// PostScreenShot and PostFeed, each calling BPSocial.Instance and printing what its callback gets;
        /// Panel (a sprite, with TopLeft and BottomRight corners and an Effect sorted in front of it by
        /// UISortBehavior); Close, whose UIButtonActivate turns Panel off; Camera and MapCamera, whose
        /// UIViewport frames Panel's corners.
        /// </summary>
        public static GameObject Build()
        {
            GameObject root = new GameObject("Menu");
            GameObject language = Child(root, "Language");
            language.AddComponent<UIPopupList>();
            language.AddComponent<LanguageSelection>();

            Button(root, "Login", "Login", () => BPSocial.Instance.StartCoroutine(BPSocial.Instance.Login(state => Debug.Log("Login " + state))));
            Button(root, "InviteFriend", "Invite friends", () => BPSocial.Instance.InviteFriend(Finished));
            Button(root, "InviteFriendSelector", "Choose friends", () => BPSocial.Instance.InviteFriendSelector(Finished));
            Button(root, "PostScreenShot", "Share the screen", () => BPSocial.Instance.PostScreenShot("My table", Finished));
            Button(root, "PostFeed", "Share", () => BPSocial.Instance.PostFeed("Come and play", "Tien Len", "Card games", "https://game.example", "https://game.example/icon.png", Finished));

            GameObject panel = Child(root, "Panel");
            UISprite background = panel.AddComponent<UISprite>();
            background.spriteName = "panel";
            // NGUI gives the widget its draw call when it draws the panel.
            background.drawCall = new UIDrawCall { renderQueue = 3000 };
            GameObject topLeft = Child(panel, "TopLeft"), bottomRight = Child(panel, "BottomRight");
            topLeft.transform.position = new Vector3(128, 540, 0);
            bottomRight.transform.position = new Vector3(768, 180, 0);
            GameObject effect = Child(panel, "Effect");
            effect.AddComponent<Renderer>().materials = new[] { new Material() };
            effect.AddComponent<UISortBehavior>().widgetBehindMe = background;

            UIButtonActivate close = Button(root, "Close", "Close", null).gameObject.AddComponent<UIButtonActivate>();
            close.target = panel;
            close.state = false;

            Child(root, "Camera").AddComponent<Camera>();
            GameObject map = Child(root, "MapCamera");
            map.AddComponent<Camera>();
            UIViewport viewport = map.AddComponent<UIViewport>();
            viewport.topLeft = topLeft.transform;
            viewport.bottomRight = bottomRight.transform;
            return root;
        }

        static void Finished(ActionFacebook action, ActionState state)
        {
            Debug.Log(action + " " + state);
        }
    }
}
