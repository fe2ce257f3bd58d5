using System;
using UnityEngine;

/// <summary>
/// Does Unity's part: registers the two scenes, loads MainMenu, then reads one command a line from
/// standard input, runs frames and prints the log and the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.echo = true;
        Scenes.Register();
        Host.Open(0);
        Host.Frame();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string answer = Commands.Do(line);
            if (answer != "") Console.WriteLine(answer);
        }
    }
}
