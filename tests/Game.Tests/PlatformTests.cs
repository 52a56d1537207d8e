using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

public class PlatformTests
{
    readonly List<string> results = new List<string>();

    public PlatformTests()
    {
        TableTest.FreshPrefs("platform-tests-playerprefs");
        Engine.Reset();
        FacebookStandIn.Reset();
    }

    void Finished(ActionFacebook action, ActionState state)
    {
        results.Add(action + " " + state);
    }

    // Starts a BPSocial coroutine as a menu button would, and lets a few frames pass.
    static void Run(System.Collections.IEnumerator routine)
    {
        BPSocial.Instance.StartCoroutine(routine);
        Engine.Run(0.1f);
    }

    static string[] Invited(int request)
    {
        return FacebookStandIn.Calls.Where(c => c.StartsWith("AppRequest")).ElementAt(request).Substring(11).Split(',');
    }

    static string Log(Action act)
    {
        return TableTest.Output(act);
    }

    [Fact]
    public void LoginLogsInOrReportsBeingLoggedInAndACancelledLoginReportsCancel()
    {
        string state = null;
        Run(BPSocial.Instance.Login(s => state = s));
        Assert.Equal("Susscess", state);
        Assert.True(FB.IsLoggedIn);
        state = null;
        Run(BPSocial.Instance.Login(s => state = s));
        Assert.Equal("Susscess", state);

        Engine.Reset();
        FacebookStandIn.Reset();
        FacebookStandIn.CancelLogin = true;
        BPSocial.Instance.InviteFriend(Finished);
        Engine.Run(0.1f);
        Assert.False(FB.IsLoggedIn);
        Assert.Equal(new[] { "JustLogin Cancel" }, results);
    }

    [Fact]
    public void InviteFriendsFiveAtATimeFromTheShuffledListAndTheSelector()
    {
        BPSocial.Instance.InviteFriend(Finished);
        Engine.Run(0.1f);
        BPSocial.Instance.InviteFriend(Finished);
        string[] first = Invited(0), second = Invited(1);
        Assert.Equal(5, first.Length);
        Assert.Equal(first.Take(3), second.Skip(2));
        string[] all = first.Concat(second.Take(2)).OrderBy(id => id).ToArray();
        Assert.Equal(Enumerable.Range(0, 7).Select(FacebookStandIn.FriendId), all);

        BPSocial.Instance.InviteFriendSelector(Finished);
        FacebookStandIn.CancelDialog = true;
        BPSocial.Instance.InviteFriendSelector(Finished);
        Assert.Equal(new[] { "InviteFriend Success", "InviteFriend Success", "InviteFriendSelector Success", "InviteFriendSelector Cancel" }, results);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFailedFriendListFetchIsMadeAgainByTheNextInvite()
    {
        Run(BPSocial.Instance.Login(null));
        FacebookStandIn.ApiError = true;
        BPSocial.Instance.InviteFriend(Finished);
        FacebookStandIn.ApiError = false;
        BPSocial.Instance.InviteFriend(Finished);
        Assert.Equal(5, Invited(0).Length);
        Assert.Equal(new[] { "InviteFriend Error", "InviteFriend Success" }, results);
    }

    [Fact]
    public void PostScreenshotAsksForPublishPermissionThenPostsAndPostFeed()
    {
        Run(BPSocial.Instance.Login(null));
        BPSocial.Instance.PostScreenShot("my hand", Finished);
        Engine.Run(0.1f);
        BPSocial.Instance.PostFeed("Won!", "Tien Len", "a win", "https://game.example", "https://game.example/p.png", Finished);
        Assert.Equal(new[] { "PostScreenShot Success", "PostFeed Success" }, results);
        List<string> calls = FacebookStandIn.Calls;
        Assert.True(calls.IndexOf("Login publish_actions") < calls.IndexOf("API POST /me/photos"));
        Assert.Contains("API POST /me/feed message,name,description,link,picture", calls);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LanguagePopupListsKnownLanguagesAndAChoiceSwitchesTheText()
    {
        string before = Localization.language;
        try
        {
            Localization.language = "English";
            GameObject go = new GameObject("Language");
            UIPopupList popup = go.AddComponent<UIPopupList>();
            go.AddComponent<LanguageSelection>();
            Engine.Frame();
            Assert.Equal(new[] { "English", "Vietnamese" }, popup.items);
            Assert.Equal("English", popup.value);
            Assert.Equal("Fold", Localization.Get("POKER_FOLD"));

            popup.value = "Vietnamese";
            Assert.Equal("Vietnamese", Localization.language);
            Assert.Equal("Bỏ bài", Localization.Get("POKER_FOLD"));
        }
        finally
        {
            Localization.language = before;
        }
    }

    [Fact]
    public void SoundsPlayByClipNameAndNotWhenMutedWithTheVolumeButton()
    {
        GameObject volume = Host.OfflineTienLenTable.Build().transform.Find("Volume").gameObject;
        new GameObject("Music").AddComponent<MusicManager>().soundClip = new[] { new AudioClip { name = "dealCard" }, new AudioClip { name = "chip" } };
        try
        {
            Assert.Contains("sound dealCard", Log(() => MusicManager.instance.PlaySound("dealCard")));
            UICamera.Click(volume);
            Assert.DoesNotContain("sound", Log(() => MusicManager.instance.PlaySound("chip")));
            MusicManager.instance.CleanUp();
            UICamera.Click(volume);
            Assert.Contains("sound chip", Log(() => MusicManager.instance.PlaySound("chip")));
        }
        finally
        {
            NGUITools.soundVolume = 1;
        }
    }

    [Fact]
    public void GameInfoIsChosenByPlatform()
    {
        Assert.IsType<GameInfoSingleEXE>(Context.GameInfo);
        Config.multiExe = true;
        try
        {
            Assert.IsType<GameInfoMultiEXE>(BaseGameInfo.ForPlatform());
        }
        finally
        {
            Config.multiExe = false;
        }
    }

    [Fact]
    public void ViewportButtonActivateAndSortBehaviourDoTheirJobs()
    {
        GameObject source = new GameObject("Main");
        source.AddComponent<Camera>();
        GameObject topLeft = new GameObject("TopLeft"), bottomRight = new GameObject("BottomRight");
        topLeft.transform.position = new Vector3(128, 540, 0);
        bottomRight.transform.position = new Vector3(768, 180, 0);
        GameObject mini = new GameObject("MiniMap");
        Camera cam = mini.AddComponent<Camera>();
        UIViewport viewport = mini.AddComponent<UIViewport>();
        viewport.sourceCamera = source.GetComponent<Camera>();
        viewport.topLeft = topLeft.transform;
        viewport.bottomRight = bottomRight.transform;
        Engine.Frame();
        Assert.True(cam.rect == new Rect(0.1f, 0.25f, 0.5f, 0.5f));
        Assert.Equal(0.5f, cam.orthographicSize);

        GameObject button = new GameObject("Button");
        UIButtonActivate activate = button.AddComponent<UIButtonActivate>();
        activate.target = topLeft;
        activate.state = false;
        UICamera.Click(button);
        UICamera.Click(button);
        Assert.False(topLeft.activeSelf);
        Engine.Frame();
        Assert.False(cam.enabled);

        GameObject widget = new GameObject("Widget");
        widget.AddComponent<UISprite>().drawCall = new UIDrawCall { renderQueue = 3000 };
        GameObject effect = new GameObject("Effect");
        UISortBehavior sort = effect.AddComponent<UISortBehavior>();
        sort.widgetBehindMe = widget.GetComponent<UISprite>();
        sort.subDepth = 2;
        GameObject spark = new GameObject("Spark");
        spark.transform.parent = effect.transform;
        spark.AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
        Engine.Frame();
        Assert.All(spark.GetComponent<Renderer>().materials, m => Assert.Equal(3002, m.renderQueue));
    }

    [Fact]
    public void FriendsLoginDoesNotPassForPublishPermission()
    {
        Run(BPSocial.Instance.LoginForInviteFriend());
        Assert.True(BPSocial.Instance.UserFriendPermissed);
        BPSocial.Instance.PostFeed("Won!", "", "", "", "", Finished);
        Engine.Run(0.1f);
        Assert.Contains("Login publish_actions", FacebookStandIn.Calls);
        Assert.Equal(new[] { "PostFeed Success" }, results);
    }

    [Fact]
    public void TheMenusLanguagePickShowsAtALaterTableAndItsFacebookButtonsPrintTheirResults()
    {
        string before = Localization.language;
        try
        {
            Host.MenuTable.Build();
            Engine.Frame();
            Host.Program.Run("set Menu/Language Vietnamese");
            Assert.Contains("InviteFriend Success", Log(() => { Host.Program.Run("click Menu/InviteFriend"); Engine.Run(0.1f); }));
            Engine.Reset();
            Host.LiengTable.Build();
            Engine.Frame();
            Assert.Contains("Lieng/Fold/Label: \"Bỏ bài\"", Host.Program.Show());
        }
        finally
        {
            Localization.language = before;
            SmartFoxConnection.Destroy();
        }
    }
}
