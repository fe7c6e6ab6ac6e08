// Stand-in for the Crestron SDK's console and error log, found only on a control processor.
using System;
using System.Collections.Generic;

namespace Crestron.SimplSharp;

public enum ConsoleAccessLevelEnum { AccessAdministrator }

public static class CrestronConsole
{
    static readonly Dictionary<string, Action<string>> Commands = new();

    public static bool ConsoleRegistered { get; set; }

    public static bool AddNewConsoleCommand(Action<string> handler, string name, string help,
        ConsoleAccessLevelEnum accessLevel) => Commands.TryAdd(name, handler);

    public static bool RemoveConsoleCommand(string name) => Commands.Remove(name);

    public static void ConsoleCommandResponse(string text) => Console.Write(text);

    public static void PrintLine(string text) => Console.WriteLine(text);

    // The processor's part: a typed line's first word names the command, the rest is its argument.
    public static bool RunCommand(string line)
    {
        var parts = line.Split(' ', 2);
        if (!Commands.TryGetValue(parts[0], out var handler))
            return false;
        handler(parts.Length > 1 ? parts[1] : "");
        return true;
    }
}

public static class ErrorLog
{
    public static void Error(string message) => Console.Error.WriteLine(message);
}
