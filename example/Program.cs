using System;

// The start: loads scene 0, then runs the player's commands, one a line, until quit or the end of input.
var host = new Host(Console.WriteLine);
string line;
while (!host.Quit && (line = Console.ReadLine()) != null)
    host.Run(line);
