/*
 * Checks SaveData's save and load pairs and its secure ints within a started game, writing through
 * the save calls or PlayerPrefs and reading back through the loads.
 */
using System.Collections.Generic;
using ClickerEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of SaveData and the level store: what is saved reads back, a tampered secure int
/// reads 0.
/// </summary>
public class SaveRuleTests
{
    [Fact]
    public void SaveData_BlocksAndGems_RoundTripBeyondIntRange()
    {
        InProcessGame.Start();
        // ulong.MaxValue is far past the int range, so this checks that the saves keep the full
        // 64-bit value.
        ulong value = ulong.MaxValue;
        var save = new SaveData();
        GameData.IAPCurrency.Value = value;
        save.SaveNumberOfCurrency(value);
        SaveData.SaveIAPCurrency();
        // The live values are overwritten with 1 before loading, so only a correct load can
        // restore the maximum.
        GameData.UnitsOfProduct.Value = 1;
        GameData.IAPCurrency.Value = 1;

        save.LoadNumberOfCurrency();
        SaveData.LoadIAPCurrency();

        Assert.Equal(value, GameData.UnitsOfProduct.Value);
        Assert.Equal(value, GameData.IAPCurrency.Value);
        GameData.UnitsOfProduct.Value = 0;
    }

    /// <summary>
    /// The secure value lives beside a key with _check appended. Overwriting the value with 43, or
    /// deleting that check key, must make the read give 0 instead of 42.
    /// </summary>
    [Theory]
    [InlineData("none", 42)]
    [InlineData("value", 0)]
    [InlineData("no check", 0)]
    public void GetIntSecure_ReadsBackOnlyAnUntamperedValue(string tamper, int expected)
    {
        InProcessGame.Start();
        SaveData.SetIntSecure("test-secure", 42);
        switch (tamper)
        {
            case "value":
                PlayerPrefs.SetInt("test-secure", 43);
                break;
            case "no check":
                PlayerPrefs.DeleteKey("test-secure_check");
                break;
        }

        Assert.Equal(expected, SaveData.GetIntSecure("test-secure"));
    }

    [Fact]
    public void Autosave_StoresTheBlocksEveryTimeBetweenAutosaves()
    {
        InProcessGame.Start();
        // The saved blocks are set to 0 first, so at least 777 can only come from an autosave
        // during the wait, which runs one second past the interval.
        PlayerPrefs.SetString("blocks", "0");
        GameData.UnitsOfProduct.Value = 777;

        Program.Wait(GameConstants.TimeBetweenAutosaves + 1);

        Assert.True(ulong.Parse(PlayerPrefs.GetString("blocks")) >= 777);
    }
}
