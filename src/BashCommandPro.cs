/*
 * Runs a shell command through BashCommand and prints its exit status, then its output lines, then
 * its error lines, either as console command responses or as plain printed lines. AddBashCommand
 * registers an administrator-only "bash" console command that passes its argument to BashExecute,
 * and RemoveBashCommand unregisters it by the same name.
 */
using System;
using Crestron.SimplSharp;

namespace Crestron4;

public static class BashCommandPro
{
    public static void BashExecute(string command, bool fromConsole = true)
    {
        try
        {
            var (data, errorData) = BashCommand.BashExecute(command, out var exitStatus);
            if (fromConsole)
                CrestronConsole.ConsoleCommandResponse($"> {exitStatus}" + Environment.NewLine);
            else
                CrestronConsole.PrintLine($"> {exitStatus}");
            foreach (var line in data)
                if (fromConsole)
                    CrestronConsole.ConsoleCommandResponse(line + Environment.NewLine);
                else
                    CrestronConsole.PrintLine(line);
            // Error lines come back as a separate sequence, so they print after all normal lines
            // rather than interleaved with them.
            foreach (var line in errorData)
                if (fromConsole)
                    CrestronConsole.ConsoleCommandResponse(line + Environment.NewLine);
                else
                    CrestronConsole.PrintLine(line);
        }
        catch (Exception e)
        {
            // Any failure is reported as its message only, on the channel that fromConsole
            // selects.
            if (fromConsole)
                CrestronConsole.ConsoleCommandResponse(e.Message + Environment.NewLine);
            else
                CrestronConsole.PrintLine(e.Message);
        }
    }

    public static void AddBashCommand()
    {
        // Registration is refused once the console is registered, so this must run before then.
        if (CrestronConsole.ConsoleRegistered)
        {
            ErrorLog.Error("Cannot add bash command: Console already registered");
            return;
        }

        // add local console command
        var addedCommand = CrestronConsole.AddNewConsoleCommand(cmd =>
            {
                // Empty or whitespace-only input is ignored without any response.
                if (string.IsNullOrWhiteSpace(cmd))
                    return;

                BashExecute(cmd);
            },
            "bash", "Execute a bash command", ConsoleAccessLevelEnum.AccessAdministrator);
        if (!addedCommand)
            ErrorLog.Error("Cannot add bash command");
    }

    public static void RemoveBashCommand() => CrestronConsole.RemoveConsoleCommand("bash");
}
