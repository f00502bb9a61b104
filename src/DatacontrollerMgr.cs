using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// Posts form fields to a server url over HTTP and hands the decoded reply (a Hashtable) to the
/// callback on the main thread, null on failure. The raw text of the last reply is kept in
/// netJsonCache.
/// </summary>
public class DatacontrollerMgr : MonoBehaviour
{
    private static DatacontrollerMgr mInstance = null;
    private static HttpClient mHttpClient = new HttpClient();

    /// <summary>
    /// Text of the most recent reply, whichever message it answered.
    /// </summary>
    public string netJsonCache = string.Empty;

    public static DatacontrollerMgr shareInstance()
    {
        if (mInstance == null)
        {
            GameObject go = new GameObject("DatacontrollerMgr");
            mInstance = go.AddComponent<DatacontrollerMgr>();
        }
        return mInstance;
    }

    /// <summary>
    /// bBackground marks a request made without the player waiting on it; both kinds are sent the
    /// same way.
    /// </summary>
    public void PostMessage(string url, DelegatePesponse callback, Hashtable para, bool bBackground = false)
    {
        StartCoroutine(Post(url, callback, para));
    }

    private IEnumerator Post(string url, DelegatePesponse callback, Hashtable para)
    {
        List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        if (para != null)
        {
            foreach (DictionaryEntry entry in para)
            {
                fields.Add(new KeyValuePair<string, string>(entry.Key.ToString(), entry.Value == null ? string.Empty : entry.Value.ToString()));
            }
        }

        Task<string> task = Send(url, fields);
        while (!task.IsCompleted)
        {
            yield return null;
        }

        Hashtable reply = null;
        if (task.Result == null)
        {
            Debug.LogError("post failed: " + url);
        }
        else
        {
            netJsonCache = task.Result;
            reply = MiniJSON2.jsonDecode(task.Result) as Hashtable;
        }

        if (callback != null)
        {
            callback(reply);
        }
    }

    private static async Task<string> Send(string url, List<KeyValuePair<string, string>> fields)
    {
        try
        {
            using (HttpResponseMessage response = await mHttpClient.PostAsync(url, new FormUrlEncodedContent(fields)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                return await response.Content.ReadAsStringAsync();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("post error: " + url + " " + e.Message);
            return null;
        }
    }
}
