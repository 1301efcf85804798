using System;
using UnityEngine;

Game game = new Game();
Console.Write(game.Screen());

string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.Write(game.Command(line));
}
