// Stand-in for the Facebook SDK for Unity (old static API, global namespace). Sign-in is not
// rebuilt: Login signs in a stand-in user. The dialogs answer as Facebook does: Feed with the new
// post's id, AppRequest with the request id and the friends the host gives; API answers
// GET /app/scores from the scores that POST /me/scores stored.
using System.Collections.Generic;
using System.Linq;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public FBResult(string text) { Text = text; }
    public string Text { get; private set; }
}

public static class FB
{
    public static bool IsLoggedIn { get; private set; }
    public static string UserId { get { return IsLoggedIn ? User.Key : ""; } }
    public static string AppId { get { return "000000000000000"; } }

    // What the stand-in holds, for the host: the user, the friends the dialogs list, what was posted.
    public static KeyValuePair<string, string> User = new KeyValuePair<string, string>("10001", "Giocatore");
    public static readonly List<KeyValuePair<string, string>> Friends = new List<KeyValuePair<string, string>>();
    public static readonly List<Dictionary<string, string>> Posts = new List<Dictionary<string, string>>();
    public static readonly List<string> Requests = new List<string>();
    public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
    public static readonly List<string> Calls = new List<string>();

    static FB()
    {
        Host.Resetting += () =>
        {
            IsLoggedIn = false;
            User = new KeyValuePair<string, string>("10001", "Giocatore");
            Friends.Clear(); Posts.Clear(); Requests.Clear(); Scores.Clear(); Calls.Clear();
        };
    }

    /// <summary>
    /// The scope argument is ignored and every call succeeds; the SDK shows the login dialog, where
    /// the player can refuse.
    /// </summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        IsLoggedIn = true;
        callback?.Invoke(new FBResult(Json.Serialize(new Dictionary<string, object> { { "user_id", User.Key } })));
    }

    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
        string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties,
        FacebookDelegate callback)
    {
        Posts.Add(new Dictionary<string, string> { { "link", link }, { "name", linkName }, { "caption", linkCaption }, { "picture", picture } });
        callback?.Invoke(new FBResult(Json.Serialize(new Dictionary<string, object> { { "id", User.Key + "_" + Posts.Count } })));
    }

    /// <summary>
    /// The recipient arguments (to, filters, excludeIds, maxRecipients) along with data and title
    /// are ignored; the answer lists every friend in Friends, where the SDK lets the player pick
    /// the recipients.
    /// </summary>
    public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients,
        string data, string title, FacebookDelegate callback)
    {
        Requests.Add(message);
        List<object> chosen = Friends.Select(f => (object)f.Key).ToList();
        callback?.Invoke(new FBResult(Json.Serialize(new Dictionary<string, object> { { "request", "r" + Requests.Count }, { "to", chosen } })));
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
    {
        string path = query.Split('?')[0];
        Calls.Add(method + " " + path);
        // Signed out, or any path and method other than the two scores calls, gives empty text,
        // where the Graph API answers with an error.
        if (!IsLoggedIn)
            callback?.Invoke(new FBResult(""));
        else if (method == HttpMethod.GET && path == "/app/scores")
            callback?.Invoke(new FBResult(Json.Serialize(new Dictionary<string, object> { { "data", ScoreList() } })));
        else if (method == HttpMethod.POST && path == "/me/scores" && formData != null && formData.ContainsKey("score"))
        {
            Scores[User.Key] = long.Parse(formData["score"]);
            callback?.Invoke(new FBResult("true"));
        }
        else
            callback?.Invoke(new FBResult(""));
    }

    static List<object> ScoreList()
    {
        Dictionary<string, string> names = Friends.ToDictionary(f => f.Key, f => f.Value);
        names[User.Key] = User.Value;
        return Scores.OrderByDescending(s => s.Value).Select(s => (object)new Dictionary<string, object>
        {
            { "score", s.Value },
            { "user", new Dictionary<string, object> { { "id", s.Key }, { "name", names.ContainsKey(s.Key) ? names[s.Key] : s.Key } } }
        }).ToList();
    }
}

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
}
