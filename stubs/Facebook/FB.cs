// Stand-in for the Facebook Unity SDK 6.x global types FB, FBResult, FBAppRequestsFilterGroup and the
// delegates (Facebook SDK): no dialog and no network; FB answers at once from FacebookStandIn's small
// data (its user, friends and granted permissions), in the shape the Graph API gives.
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public delegate void InitDelegate();
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }
    public string Error { get; private set; }
}

public class FBAppRequestsFilterGroup : Dictionary<string, object>
{
    public FBAppRequestsFilterGroup(string name, List<string> user_ids)
    {
        this["name"] = name;
        this["user_ids"] = user_ids;
    }
}

public static class FB
{
    public static bool IsLoggedIn { get { return FacebookStandIn.LoggedIn; } }

    public static void Init(InitDelegate onInitComplete)
    {
        FacebookStandIn.Record("Init");
        if (onInitComplete != null) onInitComplete();
    }

    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        Answer(callback, FacebookStandIn.Login(scope));
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
    {
        Answer(callback, FacebookStandIn.Api(query, method, formData == null ? null : formData.Keys));
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
    {
        Answer(callback, FacebookStandIn.Api(query, method, null));
    }

    public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null,
        int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
    {
        Answer(callback, FacebookStandIn.AppRequest(message, to));
    }

    static void Answer(FacebookDelegate callback, FBResult result)
    {
        if (callback != null) callback(result);
    }

    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }
    }
}
