#:project src/Crestron4.csproj
using Crestron.SimplSharp;
using Crestron4;

// Plays the processor: adds the command, then runs each typed console line.
BashCommandPro.AddBashCommand();
CrestronConsole.ConsoleRegistered = true;
string? line;
while ((line = Console.ReadLine()) != null)
    if (!CrestronConsole.RunCommand(line))
        Console.WriteLine("Unknown command");
