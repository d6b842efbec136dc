// The host's part: until the scenes are built in code it only says how it is used.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("usage: dotnet run --project start -- harbor|club");
        return 0;
    }
}
