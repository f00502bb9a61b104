// Stand-in for the game's server: not the real server. An HttpListener on 127.0.0.1 that answers
// every path the game posts with {"error_code", "server_time", "data"}, the data coming from its
// data file (ServerData.json: one entry per path) and from what clients posted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using LitJson;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = 8765;
        string dataPath = Path.Combine(AppContext.BaseDirectory, "ServerData.json");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            if (args[i] == "--data") dataPath = args[i + 1];
        }
        GameServer server = new GameServer(JsonMapper.ToObject(File.ReadAllText(dataPath)));
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        LotteryServer.ImageUrl = "http://127.0.0.1:" + port + "/lottery/img/";
        listener.Start();
        Console.WriteLine("GameServer stand-in listening on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            var query = HttpUtility.ParseQueryString(body);
            foreach (string key in query.AllKeys)
            {
                if (key != null) fields[key] = query[key];
            }
            string path = context.Request.Url.AbsolutePath.Trim('/');
            if (path.StartsWith("lottery/img/"))
            {
                context.Response.ContentType = "image/png";
                context.Response.OutputStream.Write(LotteryServer.BlankPng, 0, LotteryServer.BlankPng.Length);
                context.Response.Close();
                continue;
            }
            string reply = server.Answer(path, fields);
            Console.WriteLine("POST /" + path + " -> " + (reply.Length > 200 ? reply.Substring(0, 200) + "..." : reply));
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
