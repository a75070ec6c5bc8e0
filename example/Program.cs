// Starts the game with the saves file named by the first argument, then runs the commands typed
// one a line (see README) until the input ends or "quit".
using System;
using System.Globalization;
using UnityEngine;

Engine.urlOpened = url => Console.WriteLine("open " + url);
Play.Start(args.Length > 0 ? args[0] : "prefs.txt");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    switch (words.Length == 0 ? "" : words[0])
    {
        case "click" when words.Length > 1:
            Console.WriteLine(Play.Click(line.Trim().Substring(6)));
            break;
        case "press" when words.Length > 2:
            Engine.Press(Number(1), Number(2));
            Engine.Frame();
            break;
        case "move" when words.Length > 2:
            Engine.Move(Number(1), Number(2));
            Engine.Frame();
            break;
        case "release":
            Engine.Release();
            Engine.Frame();
            break;
        case "wait" when words.Length > 1:
            Play.Wait(Number(1));
            break;
        case "show":
            Console.WriteLine(Play.Show());
            break;
        default:
            Console.WriteLine("commands: click NAME, press X Y, move X Y, release, wait S, show, quit");
            break;
    }
}
