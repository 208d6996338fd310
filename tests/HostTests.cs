using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

// The started program: the player's commands on standard input, the screen on standard output.
public class HostTests
{
    [Fact]
    public void CommandsPlayTheMenuAndQuitYesEndsTheProgram()
    {
        var start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process host = Process.Start(start);
        host.StandardInput.Write("show\nclick Tap\nclick Play\nclick NightMissions\nshow\nclick Back\nclick Back\nclick Exit\nclick Yes\nshow\n");
        host.StandardInput.Close();
        string screen = host.StandardOutput.ReadToEnd();
        host.WaitForExit();

        Assert.Contains("Tap: [button]", screen);
        Assert.Contains("Title: \"Level Selection\"", screen);
        Assert.Contains("Level1: [button] (level)", screen);
        Assert.Contains("Level2: [disabled] (level)", screen);
        Assert.Single(Regex.Matches(screen, "== MainMenu =="));
        Assert.NotEqual(0, host.ExitCode);
    }
}
