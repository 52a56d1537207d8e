/*
 * Wraps the Facebook SDK in a singleton that lasts across scenes. It logs the player in, asks for
 * the publish_actions or user_friends permission, and then posts a screenshot, posts a feed story
 * or sends app invites. When login or permission is missing, an action stores its arguments and an
 * ActionFacebook value, then starts a login coroutine. DoActionOnLoginFinish later replays that
 * action. Every action reports through the one onActionFinishCallback field, so a new call
 * replaces the listener of any action still running.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
using System.Linq;

public class BPSocial : MonoBehaviour
{
    private const string apiVersion = "v2.0";

	#region Variable
	[SerializeField] private string inviteFriend_title = "Invite Friend";
	[SerializeField] private string inviteFriend_message = "Hi friend, This is great game to play";

	// Action state to do after login facebook successfully;
	private ActionFacebook actionAfterLogin;
	private string postScreenshot_content = string.Empty;

	// Publish feed action
	private string postFeed_message = string.Empty;
	private string postFeed_name = string.Empty;
	private string postFeed_description = string.Empty;
	private string postFeed_link = string.Empty;
	private string postFeed_picture = string.Empty;


	/// <summary>
	/// Holds the shuffled ids of invitable friends, filled by GetListFriendCallBack; null means
	/// they have not been fetched yet. offset is where the next batch of invites starts, taken
	/// modulo the list size.
	/// </summary>
	private ArrayList friends;
	private int offset;
	private Texture2D postScreenshot_texture;

	/// <summary>
	/// These flags are only ever set to true in this class. The post methods test
	/// publishActionPermissed instead of FB.IsLoggedIn.
	/// </summary>
	private bool publishActionPermissed;
	private bool userFriendPermissed;

	/// <summary>
	/// PostScreenShot and PostFeed always overwrite this listener. InviteFriend and
	/// InviteFriendSelector keep the old one when they are given null.
	/// </summary>
	private FacebookActionFinishCallabck onActionFinishCallback;

	#endregion
	
	#region Singleton
	/// <summary>
	/// Creates a GameObject named [Facebook_Social] that survives scene loads and adds this
	/// component to it. AddComponent runs Awake at once, so FB.Init starts when the instance is
	/// first requested.
	/// </summary>
	public static BPSocial Instance {
		get{
			if (instance == null){
				GameObject go = new GameObject("[Facebook_Social]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<BPSocial>();
			}
			return instance;
		}
	}
	void Awake () {		
		FB.Init(OnInitComplete);
	}	
	#endregion
	#region FB INIT
	private static BPSocial instance = null;
	private bool isInit;
	private void OnInitComplete(){
		isInit = true;
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	#endregion


	#region Login Method
	/// <summary>
	/// Polls at each end of frame until init completes, logs in with no extra permissions if
	/// needed, and on success replays the pending action. A failed or cancelled login reports
	/// JustLogin with Cancel.
	/// </summary>
	public IEnumerator Login(Action<string> resultState){
		while(!isInit) yield return new WaitForEndOfFrame();
		if(!FB.IsLoggedIn)
		{
			FB.Login(string.Empty, delegate(FBResult result)
			{						
				if (FB.IsLoggedIn)
				{
					if (resultState!= null)
						resultState("Susscess");
					DoActionOnLoginFinish();
				}
				else
				{
					if (resultState!= null)
						resultState("Cancel");
					if (onActionFinishCallback != null)
						onActionFinishCallback(ActionFacebook.JustLogin, ActionState.Cancel);	
				}
			});
		}
		else
		{
			if (resultState!= null)
				resultState("Susscess");
			DoActionOnLoginFinish();
		}	
		yield return null;
	}

	/// <summary>
	/// If the player is logged in, reads /me/permissions. It then either marks the permission and
	/// replays the pending action, or asks for it again through login.
	/// </summary>
	public IEnumerator LoginForPushlishAction(){				
		while(!isInit) yield return new WaitForEndOfFrame();
		if(!FB.IsLoggedIn)
		{
			FB.Login ("publish_actions",OnLoginForPublishActionCallback);
		}
		else
		{
			FB.API ("/me/permissions",Facebook.HttpMethod.GET, delegate(FBResult response){
				if(response.Text.Contains("publish_actions"))
					{
						publishActionPermissed = true;
						DoActionOnLoginFinish();
						
					}
					else{
						FB.Login ("publish_actions",OnLoginForPublishActionCallback);
					}
			});
		}
		yield return null;
	}

	public IEnumerator LoginForInviteFriend(){				
		while(!isInit) yield return new WaitForEndOfFrame();
		if(!FB.IsLoggedIn)
		{
			FB.Login ("user_friends",OnLoginForInviteFriendCallback);
		}
		else
		{
			FB.API ("/me/permissions",Facebook.HttpMethod.GET, delegate(FBResult response){
                if (response.Text.Contains("user_friends"))
                {
                    userFriendPermissed = true;
                    DoActionOnLoginFinish();

                }
                else
                {
					FB.Login ("user_friends",OnLoginForInviteFriendCallback);
				}
			});

		}

		
		yield return null;		
	}

	// callback
	private void OnLoginForInviteFriendCallback(FBResult result){
        userFriendPermissed = true;
		DoActionOnLoginFinish();
	}

	/// <summary>
	/// Checks after login that publish_actions really appears in /me/permissions. If it does not,
	/// the listener gets JustLogin with PermisionNotPermitted and the pending action is not run.
	/// </summary>
	private void OnLoginForPublishActionCallback(FBResult result) {
		FB.API ("/me/permissions",Facebook.HttpMethod.GET, delegate(FBResult response){
			if(response.Text.Contains("publish_actions"))
				{
					publishActionPermissed = true;
					DoActionOnLoginFinish();
				}
				else{
					if (onActionFinishCallback != null)
						onActionFinishCallback(ActionFacebook.JustLogin, ActionState.PermisionNotPermitted);
				}
		});
	}
	#endregion
	

	#region Login Finish Call Back
	/// <summary>
	/// actionAfterLogin is not cleared here, so any later successful login runs the same action
	/// again with the stored arguments. JustLogin and any unlisted value fall to default and do
	/// nothing.
	/// </summary>
	private void DoActionOnLoginFinish(){
		switch(actionAfterLogin)
		{
		case ActionFacebook.PostScreenShot:
			PostScreenShot(postScreenshot_content, onActionFinishCallback);
			break;
		case ActionFacebook.InviteFriend:
			InviteFriend(onActionFinishCallback);
			break;
		case ActionFacebook.PostFeed:
			PostFeed(postFeed_message, postFeed_name, postFeed_description, postFeed_link, postFeed_picture, onActionFinishCallback);
			break;
        case ActionFacebook.InviteFriendSelector:
            InviteFriendSelector(onActionFinishCallback);
            break;
		default:
			break;
		}
	}
	#endregion

	#region InviteFriend
    public Boolean UserFriendPermissed{ get { return userFriendPermissed; } }
	/// <summary>
	/// Without login it stores InviteFriend as the pending action and defers to Login, which calls
	/// back here once logged in.
	/// </summary>
	public void InviteFriend (FacebookActionFinishCallabck onActionFinishCallback) {
		if (onActionFinishCallback != null)
			this.onActionFinishCallback = onActionFinishCallback;
		if(!FB.IsLoggedIn)
		{
			actionAfterLogin = ActionFacebook.InviteFriend;
			StartCoroutine(Login(null));
		}
		else{
			// The friend list is fetched until a fetch succeeds; later calls reuse it and move on
			// through it via offset.
			if (friends == null) {
				FB.API ("/v2.0/me/invitable_friends", Facebook.HttpMethod.GET, GetListFriendCallBack);
			} else {
				CallAppRequest ();
			}
		}
	}

	/// <summary>
	/// Parses a MiniJSON root whose data array holds objects with id, name and picture.data.url,
	/// and keeps only the ids. A missing key throws on the cast or the index. On an error friends
	/// stays null, so the next call fetches again.
	/// </summary>
	public void GetListFriendCallBack (FBResult result) {
			Debug.Log(result.Text);
			if (!string.IsNullOrEmpty(result.Error))
			{
                onActionFinishCallback(ActionFacebook.InviteFriend, ActionState.Error);
			}
			else
			{
				Dictionary<string, object> rootJsons = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
                List<object> data = (List<object>)rootJsons["data"];
				friends = new ArrayList ();
				for(int i = 0; i< data.Count; i++)
				{
					Dictionary<string, object> dataItem = (Dictionary<string, object>)data[i];
					string id = (string)dataItem["id"];
					string name = (string)dataItem["name"];
					Dictionary<string, object> picture = (Dictionary<string, object>)dataItem["picture"];
					Dictionary<string, object> pictureData = (Dictionary<string, object>)picture["data"];
					string url = (string)pictureData["url"];
					
					friends.Add(id);
				}
				
				// This is an in-place Fisher–Yates shuffle. Int Random.Range excludes its upper
				// bound, so slot t swaps with a slot from t to the end. With three ids, t = 0 may
				// pick 0, 1 or 2, and t = 2 only itself.
				for (int t = 0; t < friends.Count; t++) {
					string temp = (string)friends[t];
					int rnd = UnityEngine.Random.Range (t, friends.Count);
					friends[t] = friends[rnd];
					friends[rnd] = temp;
				}	
				CallAppRequest();
			}
	}
	private void CallAppRequest () {
		// Takes at most five ids, wrapping around the list. Example: with 12 friends and offset
		// 10, the indices are 10, 11, 0, 1, 2 and offset becomes 15, so the next batch starts at
		// 3. With an empty list, inviteCount is 0, the modulo is never reached and an empty
		// recipient array is sent.
		int inviteCount = Mathf.Min(friends.Count, 5);
		string[] friendToInvite = new string[inviteCount];
		for (int i = 0; i < inviteCount; i++) {
			friendToInvite [i] = (string)friends[(i + offset) % friends.Count];
		}
		offset += inviteCount;
		FB.AppRequest(
			inviteFriend_message,
			friendToInvite,
			null,
			null,
			5,
			string.Empty,
			inviteFriend_title,
			OnAppRequestCallback
			);
	}
	/// <summary>
	/// Success is judged only by the raw text containing both request and to. Any other result,
	/// errors included, reports Cancel.
	/// </summary>
	private void OnAppRequestCallback(FBResult result){
		Debug.Log(result.Text);
		if (onActionFinishCallback != null)
		{
			if (result.Text.Contains("request") && result.Text.Contains("to"))
            {                
				onActionFinishCallback(ActionFacebook.InviteFriend, ActionState.Success);
            }
			else		
				onActionFinishCallback(ActionFacebook.InviteFriend, ActionState.Cancel);
		}
	}
	#endregion

	#region PostScreenShot
	/// <summary>
	/// Without publish permission it logs in first and is replayed; with it, the post waits for the
	/// screenshot taken at end of frame.
	/// </summary>
	public void  PostScreenShot(string content, FacebookActionFinishCallabck onActionFinishCallback){
		this.onActionFinishCallback = onActionFinishCallback;
		if(!publishActionPermissed)
		{
			postScreenshot_content = content;
			actionAfterLogin = ActionFacebook.PostScreenShot;
			StartCoroutine(LoginForPushlishAction());
		}
		else
			StartCoroutine(PostPhoto(content));
	}
	/// <summary>
	/// Waits for TakeScreenshot so the texture holds this frame. It then uploads the PNG as image,
	/// with the caption as message, in a multipart POST.
	/// </summary>
	private IEnumerator PostPhoto(string content){
		yield return StartCoroutine(TakeScreenshot());
		{
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddBinaryData("image", postScreenshot_texture.EncodeToPNG());
			wwwForm.AddField("message", content);
			FB.API("/me/photos", Facebook.HttpMethod.POST, PostPhotoCallBack, wwwForm);
		}
	}
	private void PostPhotoCallBack(FBResult result){
		Debug.Log(result.Text);
		if (!string.IsNullOrEmpty(result.Error))
        {
			onActionFinishCallback(ActionFacebook.PostScreenShot, ActionState.Error);
		} else if (result.Text.Contains("id") && result.Text.Contains("post_id"))
        {
            onActionFinishCallback(ActionFacebook.PostScreenShot, ActionState.Success);
		}
	}

	public IEnumerator TakeScreenshot()
	{	
		// ReadPixels reads the current render target, so the frame must finish rendering first.
		// The previous texture is destroyed so that only one screenshot is held.
		yield return new WaitForEndOfFrame();
		Screen.fullScreen = true;
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		if (postScreenshot_texture != null)
			Destroy(postScreenshot_texture);
		postScreenshot_texture = tex;
	}
	#endregion

	#region Publish Feed
	/// <summary>
	/// Works like PostScreenShot: without the permission the five values are stored for the replay,
	/// and with it they are sent as form fields.
	/// </summary>
	public void PostFeed(string message, string name, string description, string link, string picture, FacebookActionFinishCallabck onActionFinishCallback)
	{
		this.onActionFinishCallback = onActionFinishCallback;
			if(!publishActionPermissed)
			{
				postFeed_message = message;
				postFeed_name = name;
				postFeed_description = description;
				postFeed_link = link;
				postFeed_picture = picture;
				actionAfterLogin = ActionFacebook.PostFeed;
				StartCoroutine(LoginForPushlishAction());
			}
			else
			{
				Dictionary<string,string> detail = new Dictionary<string, string>();
				detail.Add("message", message);
				detail.Add("name", name);
				detail.Add("description", description);
				detail.Add("link", link);
				detail.Add("picture", picture);
				FB.API ("/me/feed",Facebook.HttpMethod.POST, PostFeedCallback, detail);
			}
	}
	private void PostFeedCallback(FBResult result){
		Debug.Log(result.Text);
		// The checks run in order: an error reports Error, a body containing id reports Success,
		// and a body containing cancelled reports Cancel. Any other body reports nothing.
		if (!string.IsNullOrEmpty(result.Error))
		{
            onActionFinishCallback(ActionFacebook.PostFeed, ActionState.Error);
		}
		else if (result.Text.Contains("id")){
            onActionFinishCallback(ActionFacebook.PostFeed, ActionState.Success);
        } else if (!string.IsNullOrEmpty(result.Error) || result.Text.Contains("cancelled")){
            onActionFinishCallback(ActionFacebook.PostFeed, ActionState.Cancel);
		}
	}
	#endregion

    #region InviteFreindSelector

    /// <summary>
    /// Opens the request dialog with no recipient list. The settings are fixed locals (grid type
    /// index 0, no filter groups, no maximum, no exclusions), so the filter, exclusion and maximum
    /// arguments all end up null.
    /// </summary>
    public void InviteFriendSelector(FacebookActionFinishCallabck onActionFinishCallback)
    {
        string invite_title = string.Empty;
        string invite_message = "I play great zombie game! You should try it! :)";
        string[] invite_gridType = new string[] { "None (default)", "app_users", "app_non_users" };
        var invite_selectedGridType = 0;
        var invite_filterNames = new List<string>();
        var invite_filters = new List<string>();
        var invite_excludes = 0;
        var invite_status = "{}";
        var invite_maxRecipients = string.Empty;
        var invite_exclusions = string.Empty;

        

		if (onActionFinishCallback != null)
			this.onActionFinishCallback = onActionFinishCallback;
		if(!FB.IsLoggedIn)
		{
			actionAfterLogin = ActionFacebook.InviteFriendSelector;
			StartCoroutine(Login(null));
		}
		else{
            int? maxRecipients = null;
            if (invite_maxRecipients != string.Empty)
            {
                try
                {
                    maxRecipients = int.Parse(invite_maxRecipients);
                }
                catch (Exception) { }
            }
            
            string[] exclusions = invite_exclusions == string.Empty ? null : invite_exclusions.Split(',');
            List<object> filters = new List<object>();
            if (invite_selectedGridType > 0)
            {
                filters.Add(invite_gridType[invite_selectedGridType]);
            }
            if (invite_excludes > 0)
            {
                for (int ind = 0; ind < invite_excludes; ++ind)
                {
                    filters.Add(new FBAppRequestsFilterGroup(invite_filterNames[ind], invite_filters[ind].Split(',').ToList()));
                }
            }
            FB.AppRequest(invite_message, null, filters.Count > 0 ? filters : null, exclusions, maxRecipients, invite_status, invite_title, InviteFriendSelectorCallback);


		}
	}

    public void InviteFriendSelectorCallback(FBResult result)
    {
        Debug.Log(result.Text);
        if (onActionFinishCallback != null)
        {
            // Errors and cancelled are tested before success. An error body that also mentions
            // request and to therefore reports Cancel.
            if (!string.IsNullOrEmpty(result.Error) || result.Text.Contains("cancelled"))
            {
                onActionFinishCallback(ActionFacebook.InviteFriendSelector, ActionState.Cancel);
            }
            else if (result.Text.Contains("request") && result.Text.Contains("to"))
            {                
                onActionFinishCallback(ActionFacebook.InviteFriendSelector, ActionState.Success);
            }
        }
    }

    #endregion
}
