/*
 * Drives BashCommandPro through the stubbed console and compares everything it writes with the
 * expected text. Capture sends standard output and standard error to one writer, so the returned
 * string holds both in the order they were written.
 */
#:package xunit.v3@3.2.2
#:project ../src/Crestron4.csproj
using System;
using System.IO;
using Crestron.SimplSharp;
using Crestron4;
using Xunit;

public class BashCommandProTests
{
    static string Capture(Action action)
    {
        var (writer, oldOut, oldError) = (new StringWriter(), Console.Out, Console.Error);
        Console.SetOut(writer);
        Console.SetError(writer);
        action();
        Console.SetOut(oldOut);
        Console.SetError(oldError);
        return writer.ToString();
    }

    [Fact]
    public void ConsoleCommand()
    {
        CrestronConsole.ConsoleRegistered = true;
        Assert.Equal("Cannot add bash command: Console already registered\n", Capture(BashCommandPro.AddBashCommand));
        Assert.False(CrestronConsole.RunCommand("bash"));
        CrestronConsole.ConsoleRegistered = false;
        BashCommandPro.AddBashCommand();
        // Bash writes err before a, but the expected text is the exit status, then output, then
        // error, because the two streams are collected separately.
        Assert.Equal("> 3\na\nerr\n", Capture(() => CrestronConsole.RunCommand("bash echo err >&2; echo a; exit 3")));
        // Splitting "bash  " leaves a single space as the argument, and that must print nothing.
        Assert.Equal("", Capture(() => CrestronConsole.RunCommand("bash  ")));
        Assert.Equal("Cannot add bash command\n", Capture(BashCommandPro.AddBashCommand));
        BashCommandPro.RemoveBashCommand();
        Assert.False(CrestronConsole.RunCommand("bash"));
    }

    [Fact]
    public void ProgramCall() => Assert.Equal("> 0\nx\n", Capture(() => BashCommandPro.BashExecute("echo x", false)));

    [Fact]
    public void FailureIsPrinted()
    {
        var path = Environment.GetEnvironmentVariable("PATH");
        // A PATH of /none leaves bash unfindable. PATH is restored before the assertion, so a
        // failing check can't leave it broken.
        Environment.SetEnvironmentVariable("PATH", "/none");
        var output = Capture(() => BashCommandPro.BashExecute("", false));
        Environment.SetEnvironmentVariable("PATH", path);
        Assert.Contains("'bash'", output);
    }
}
