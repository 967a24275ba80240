// The start: the host's part of the game. It builds scene 1, the main menu, from the scene table
// (with the argument "tools", the level designer's scene instead), then reads commands from
// standard input, one a line, and answers on standard output.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Host host = new Host(Console.Out);
        host.Start(args.Length > 0 && args[0] == "tools" ? SceneTable.ToolsScene : 1);
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            if (!host.Execute(line)) break;
        }
        return 0;
    }
}
