/*
 * Runs the server and game host as separate dotnet processes for the tests. NewDataFolder gives
 * each run an empty temporary folder; StartServer picks a free loopback port, starts the server on
 * it and returns its URL; PlayWithServer starts the host with a data folder and server URL, feeds
 * the commands on stdin followed by "quit" and returns the transcript. Callers that start a server
 * must kill the returned process themselves.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Runs the start (host) as the player does: a process with a data folder, commands on stdin,
/// the screen on stdout.
/// </summary>
public static class GameRun
{
    public static string NewDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Starts the server stand-in on a free local port (with its own data file, or the given one);
    /// returns its URL.
    /// </summary>
    public static string StartServer(out Process server, string dataFile = null)
    {
        // Binding to port 0 lets the system pick a free loopback port, which is read and then
        // released for the server to bind.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ProcessStartInfo start = new ProcessStartInfo("dotnet");
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "GameServer.dll"));
        start.ArgumentList.Add("--port");
        start.ArgumentList.Add(port.ToString());
        if (dataFile != null)
        {
            start.ArgumentList.Add("--data");
            start.ArgumentList.Add(dataFile);
        }
        start.RedirectStandardOutput = true;
        server = Process.Start(start);
        // Waits for the server's first output line before returning the URL.
        server.StandardOutput.ReadLine();
        return "http://127.0.0.1:" + port + "/";
    }

    public static string Play(string dataDir, params string[] commands)
    {
        // Without GAME_SERVER_URL the host gets a fixed loopback URL.
        return PlayWithServer(dataDir, Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:9/", commands);
    }

    public static string PlayWithServer(string dataDir, string serverUrl, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet");
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        start.ArgumentList.Add("--data");
        start.ArgumentList.Add(dataDir);
        start.ArgumentList.Add("--server");
        start.ArgumentList.Add(serverUrl);
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        start.WorkingDirectory = AppContext.BaseDirectory;
        using (Process process = Process.Start(start))
        {
            foreach (string command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            // "quit" and closing stdin end the host after the last command.
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            string error = process.StandardError.ReadToEndAsync().Result;
            string output = process.StandardOutput.ReadToEnd();
            // A run that has not exited within two minutes is killed and fails with a
            // TimeoutException.
            if (!process.WaitForExit(120000))
            {
                process.Kill();
                throw new TimeoutException("the game did not quit");
            }
            // Standard error is appended so the tests' checks for "Exception" also see anything
            // the host writes there.
            return output + error;
        }
    }
}
