// The start: loads the scene into the engine stand-in and reads the player's commands, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    static void Main()
    {
        Scene.start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "click":
                    Scene.click(argument);
                    break;
                case "type":
                    Scene.type(argument);
                    break;
                case "tilt":
                    Scene.tilt(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    Scene.wait(int.Parse(argument));
                    break;
                case "show":
                    Console.WriteLine(Scene.show());
                    break;
                case "quit":
                    Engine.Quit();
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click NAME, type TEXT, tilt X, wait N, show, quit");
                    break;
            }
        }
    }
}
