/*
 * Runs a command line through bash and returns its standard output and standard error as two
 * separate lists of lines, with the exit code passed back through an out parameter.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Crestron4;

public static class BashCommand
{
    // Runs `bash -c <command>`; both streams are read at once, so a full pipe can't hang it.
    public static (List<string> data, List<string> errorData) BashExecute(string command, out int exitStatus)
    {
        var (data, errorData) = (new List<string>(), new List<string>());
        using var process = new Process();
        process.StartInfo = new ProcessStartInfo("bash", ["-c", command])
            { RedirectStandardOutput = true, RedirectStandardError = true };
        // A null Data marks the end of a stream, so it is dropped instead of being stored as a
        // line.
        process.OutputDataReceived += (_, e) => { if (e.Data != null) data.Add(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data != null) errorData.Add(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        process.WaitForExit();
        exitStatus = process.ExitCode;
        return (data, errorData);
    }
}
