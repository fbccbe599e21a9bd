// Starts the game on the engine stand-in: loads the title, then runs one typed command a line.
using System;
using UnityEngine;

Scenes.Register();
Host.Load("Title");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
