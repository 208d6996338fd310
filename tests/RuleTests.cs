using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules the game rests on, through its own scripts.
public class RuleTests
{
    public RuleTests() { Engine.Reset(); }

    [Theory]
    [InlineData(1, 2, 3, 3, "")]      // winning an earlier level changes nothing
    [InlineData(1, 15, 15, 15, "true")] // the last night level flags the mode complete
    [InlineData(2, 10, 10, 10, "true")] // the last snow level too
    [InlineData(2, 9, 9, 10, "")]     // winning the highest unlocked level unlocks the next
    public void WinningALevelUnlocksTheNextOnlyFromTheTop(int mode, int level, int unlocked, int expected, string complete)
    {
        Constants.SelectedMissionMode = mode;
        Constants.SelectedLevel = level;
        PlayerPrefs.SetInt("MissionMode_" + mode, unlocked);

        LevelSelection.SetTotalUnlockLevels();

        Assert.Equal(expected, LevelSelection.GetTotalUnlockLevels());
        Assert.Equal(complete, PlayerPrefs.GetString("MissionComplete_" + mode));
    }
}
