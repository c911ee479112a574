using System;
using System.IO;

// Starts the game at Main_Menu and runs one command a line, from standard input or the file given.
var host = new Host(Console.Out);
TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
for (string line = input.ReadLine(); line != null && host.Run(line); line = input.ReadLine())
{
}
