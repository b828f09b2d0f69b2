/*
 * The start: does the Unity player's part on a console. Reads one command a line from standard
 * input and prints the screen after each, until the input ends or the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var player = new Player();
        Console.WriteLine(player.Start());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0) Console.WriteLine(player.Run(line));
        }
    }
}
