/*
 * Writes a temporary balance config, points the GCC_CONFIGS environment variable at it while
 * StartGame runs, then checks the values CustomeBalance exposes, including one key the file leaves
 * out.
 */
using System;
using System.IO;
using Xunit;

public class BalanceTests : GameTest
{
    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void LoadsTheConfigWhenThePluginStarts(int freerunTimeMode, bool expected)
    {
        string path = Path.Combine(Path.GetTempPath(), "balance-test.json");
        File.WriteAllText(path, "{\"version\": \"7\", \"LevelDistance\": {\"Level1\": 111, \"Level18\": 999},"
            + " \"Energy\": {\"Maximum\": 12}, \"Freerun\": {\"FreerunTimeMode\": " + freerunTimeMode + "}}");
        Environment.SetEnvironmentVariable("GCC_CONFIGS", path);
        try
        {
            StartGame();
        }
        finally
        {
            // The variable is cleared in finally, so a failed start still leaves later tests
            // without the config path. Those tests run one at a time in the same process.
            Environment.SetEnvironmentVariable("GCC_CONFIGS", null);
        }
        Assert.Equal("7", CustomeBalance.ConfigVersion);
        // LevelDistance is zero-based: the config's Level1 lands at index 0 and Level18 at index
        // 17.
        Assert.Equal(111, (int)CustomeBalance.LevelDistance[0]);
        Assert.Equal(999, (int)CustomeBalance.LevelDistance[17]);
        Assert.Equal(12, (int)CustomeBalance.EnergyMaximum);
        Assert.Equal(expected, CustomeBalance.FreerunTimeMode);
        Assert.Equal(0, CustomeBalance.ScoresForWin);
    }
}
