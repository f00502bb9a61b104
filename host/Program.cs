/*
 * Reads option pairs from the command line, boots a GameHost with the save directory, server URL
 * and seed, then passes each stdin line to host.Run until Run returns false or input ends.
 */
using System;
using System.Globalization;

/// <summary>
/// The start: dotnet run --project host -- --data DIR --server URL [--seed N]
/// then one command a line on stdin.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string data = "save";
        // Null when the variable is unset and no --server is given.
        string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        int seed = 1;
        // Steps two at a time, so a trailing option without a value is skipped: args {"--seed"}
        // never enters the loop and seed stays 1.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--server": server = args[i + 1]; break;
                case "--seed": seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                default:
                    Console.Error.WriteLine("usage: host --data DIR --server URL [--seed N]");
                    return 2;
            }
        }
        GameHost host = new GameHost();
        host.Boot(data, server, seed);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!host.Run(line))
            {
                break;
            }
        }
        return 0;
    }
}
