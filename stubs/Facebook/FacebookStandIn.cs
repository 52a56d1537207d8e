// Stand-in-only (no Facebook SDK counterpart): the small data and switches behind the FB stand-in, its
// user with friends and granted permissions, and the record of every call (`Calls`, also logged "fb ...").
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public static class FacebookStandIn
    {
        public const string UserId = "100001";
        public static bool LoggedIn;
        public static bool CancelLogin;        // the user closes the login dialog
        public static bool CancelDialog;       // the user closes the app-request dialog
        public static bool ApiError;           // every Graph API request fails, as with no network
        public static readonly List<string> Granted = new List<string>();
        public static readonly List<string> Friends = new List<string>(); // invitable friends' names; ids 200001, 200002, ...
        public static readonly List<string> Calls = new List<string>();
        static int lastId;

        static FacebookStandIn()
        {
            Reset();
        }

        public static void Reset()
        {
            LoggedIn = CancelLogin = CancelDialog = ApiError = false;
            Granted.Clear();
            Friends.Clear();
            Friends.AddRange(new[] { "An", "Binh", "Chi", "Dung", "Giang", "Hai", "Khanh" });
            Calls.Clear();
        }

        public static string FriendId(int index)
        {
            return (200001 + index).ToString();
        }

        internal static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("fb " + call);
        }

        internal static FBResult Login(string scope)
        {
            Record("Login " + scope);
            if (CancelLogin) return Answer(new Dictionary<string, object> { { "is_logged_in", LoggedIn }, { "cancelled", true } });
            LoggedIn = true;
            Grant("public_profile");
            foreach (string permission in (scope ?? "").Split(',')) Grant(permission.Trim());
            return Answer(new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId }, { "access_token", "stand-in-token" } });
        }

        internal static FBResult Api(string query, HttpMethod method, IEnumerable<string> fields)
        {
            Record("API " + method + " " + query + (fields == null ? "" : " " + string.Join(",", fields)));
            if (ApiError) return Failure("A network error occurred.");
            if (!LoggedIn) return Failure("An active access token must be used to query information about the current user.");
            if (method == HttpMethod.GET && query == "/me/permissions")
            {
                List<object> data = new List<object>();
                foreach (string permission in Granted)
                    data.Add(new Dictionary<string, object> { { "permission", permission }, { "status", "granted" } });
                return Answer(new Dictionary<string, object> { { "data", data } });
            }
            if (method == HttpMethod.GET && query.EndsWith("/me/invitable_friends"))
            {
                List<object> data = new List<object>();
                for (int i = 0; i < Friends.Count; i++)
                {
                    Dictionary<string, object> picture = new Dictionary<string, object> { { "url", "https://pictures.example/" + FriendId(i) } };
                    data.Add(new Dictionary<string, object> { { "id", FriendId(i) }, { "name", Friends[i] }, { "picture", new Dictionary<string, object> { { "data", picture } } } });
                }
                return Answer(new Dictionary<string, object> { { "data", data } });
            }
            if (method == HttpMethod.POST && (query == "/me/photos" || query == "/me/feed"))
            {
                if (!Granted.Contains("publish_actions")) return Failure("(#200) Requires extended permission: publish_actions");
                string id = (++lastId).ToString();
                if (query == "/me/feed") return Answer(new Dictionary<string, object> { { "id", UserId + "_" + id } });
                return Answer(new Dictionary<string, object> { { "id", id }, { "post_id", UserId + "_" + id } });
            }
            return Failure("Unknown path components: " + query);
        }

        internal static FBResult AppRequest(string message, string[] to)
        {
            Record("AppRequest " + (to == null ? "" : string.Join(",", to)));
            if (!LoggedIn) return Failure("An active access token must be used.");
            if (CancelDialog) return Answer(new Dictionary<string, object> { { "cancelled", true } });
            return Answer(new Dictionary<string, object> { { "request", (++lastId).ToString() }, { "to", to ?? new string[0] } });
        }

        static void Grant(string permission)
        {
            if (permission.Length > 0 && !Granted.Contains(permission)) Granted.Add(permission);
        }

        static FBResult Answer(Dictionary<string, object> body)
        {
            return new FBResult(JsonSerializer.Serialize(body));
        }

        static FBResult Failure(string message)
        {
            Dictionary<string, object> error = new Dictionary<string, object> { { "message", message } };
            return new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { { "error", error } }), message);
        }
    }
}
