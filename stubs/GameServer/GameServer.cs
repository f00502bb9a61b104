// Stand-in for the game's server (see Program.cs): computes the answer of one request.
using System;
using System.Collections.Generic;
using LitJson;

public class GameServer
{
    readonly JsonData mData;

    public GameServer(JsonData data)
    {
        mData = data;
    }

    public string Answer(string path, Dictionary<string, string> fields)
    {
        JsonData reply = new JsonData();
        reply["server_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (!mData.ContainsKey(path))
        {
            reply["error_code"] = 404;
            reply["data"] = null;
            return reply.ToJson();
        }
        reply["error_code"] = 0;
        reply["data"] = mData[path];
        return reply.ToJson();
    }
}
