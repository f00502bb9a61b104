// Stand-in for the game's server (see Program.cs): the settings paths. The account id is computed
// from the device id; CD keys come from the data file and are kept per uid once redeemed; the
// players' messages are kept in memory while the server runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using LitJson;

public class SettingsServer
{
    readonly HashSet<string> mRedeemedKeys = new HashSet<string>();
    readonly Dictionary<string, List<string>> mUserMessages = new Dictionary<string, List<string>>();

    static string Field(Dictionary<string, string> fields, string key)
    {
        string value;
        return fields.TryGetValue(key, out value) ? value : string.Empty;
    }

    // data.uid: the account id of the device (udid), 18 digits computed from it, so a device keeps
    // its id across requests and server restarts.
    public static JsonData Uid(Dictionary<string, string> fields)
    {
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Field(fields, "udid")));
        ulong number = BitConverter.ToUInt64(hash, 0) % 900000000000000000UL + 100000000000000000UL;
        JsonData data = new JsonData();
        data["uid"] = number.ToString(CultureInfo.InvariantCulture);
        return data;
    }

    // A key of the data file's "common/cdkey" answers data.items, the items it names ({id, num}),
    // once per uid; an unknown key answers error_code 1, a key the uid has used error_code 2.
    public JsonData RedeemKey(JsonData keys, Dictionary<string, string> fields, out int errorCode)
    {
        string key = Field(fields, "cdkey");
        errorCode = !keys.ContainsKey(key) ? 1 : !mRedeemedKeys.Add(Field(fields, "uid") + "|" + key) ? 2 : 0;
        if (errorCode != 0)
        {
            return null;
        }
        JsonData data = new JsonData();
        data["items"] = keys[key];
        return data;
    }

    // Keeps the message under the uid; data.count: the uid's messages so far.
    public JsonData UserMessage(Dictionary<string, string> fields)
    {
        string uid = Field(fields, "uid");
        List<string> messages;
        if (!mUserMessages.TryGetValue(uid, out messages))
        {
            messages = new List<string>();
            mUserMessages[uid] = messages;
        }
        messages.Add(Field(fields, "message"));
        JsonData data = new JsonData();
        data["count"] = messages.Count;
        return data;
    }
}
