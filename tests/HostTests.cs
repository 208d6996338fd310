/*
 * Starts the built program as a child process under dotnet, writes a script of commands to its
 * standard input and reads all it prints, to check that quitting gives a nonzero exit code and
 * that progress saved in the working folder carries over to a second run.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The started program: the player's commands on standard input, the screen on standard output,
// the progress in the folder it is started from.
public class HostTests
{
    [Fact]
    public void CommandsPlayTheMenuQuitYesEndsTheProgramAndProgressIsKept()
    {
        // Each run of this test gets its own temporary folder, deleted at the end, so no saved
        // progress from elsewhere is read.
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            (string screen, int exitCode) = Host(folder, "show\nclick Tap\nwait 1.2\nclick ClaimDay1\nclick CloseDailyBonus\nclick Play\nclick NightMissions\nshow\nclick Back\nclick Back\nclick Exit\nclick Yes\nshow\n");
            Assert.Contains("Tap: [button]", screen);
            Assert.Contains("Title: \"Level Selection\"", screen);
            Assert.Contains("Level1: [button] (level)", screen);
            Assert.Contains("Level2: [disabled] (level)", screen);
            // Only one main-menu heading appears, although show is asked for again after Exit and
            // Yes.
            Assert.Single(Regex.Matches(screen, "== MainMenu =="));
            Assert.NotEqual(0, exitCode);

            (screen, exitCode) = Host(folder, "click Tap\nwait 2\nshow\n");
            // The second run in the same folder shows the claimed 100 cash and no daily claim
            // button, and it exits with 0 when its input ends.
            Assert.Contains("Cash: \"100\"", screen);
            Assert.DoesNotContain("ClaimDay1", screen);
            Assert.Equal(0, exitCode);
        }
        finally { Directory.Delete(folder, true); }
    }

    static (string, int) Host(string folder, string input)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = folder,
        };
        using Process host = Process.Start(start);
        // Closing the input signals its end to the program, and reading all output before
        // WaitForExit keeps a full output pipe from blocking the child.
        host.StandardInput.Write(input);
        host.StandardInput.Close();
        string screen = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return (screen, host.ExitCode);
    }
}
