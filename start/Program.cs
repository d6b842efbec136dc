// The host's part: registers a game's scenes, builds scene 0, runs frames and reads typed commands from standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || (args[0] != "harbor" && args[0] != "club"))
        {
            Console.WriteLine("usage: dotnet run --project start -- harbor|club");
            return 2;
        }
        var host = new Host(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = host.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
            if (host.Quit) return 0;
        }
        host.Execute("quit");
        return 0;
    }
}
