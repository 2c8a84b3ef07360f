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
    public void SaveData_GeneratorAndUpgradeCounts_RoundTripByIdSlot()
    {
        InProcessGame.Start();
        var generators = new List<ProductGenerator> { new Level1Generator(), new Level15Generator(), new Level1Generator() };
        var upgrades = new List<ProductUpgrade> { new Level1Upgrade(), new Level13Upgrade(), new Level13Upgrade() };
        new SaveData().SaveNumberOfGenerators(generators);
        new SaveData().SaveNumberOfUpgrades(upgrades);

        var loaded = new SaveData();
        loaded.LoadNumberOfGenerators();
        loaded.LoadNumberOfUpgrades();

        Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, loaded.numberOfGenerators);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 0 }, loaded.numberOfUpgrades);
    }

    [Theory]
    [InlineData(0UL)]
    [InlineData(4294967296UL)]
    [InlineData(ulong.MaxValue)]
    public void SaveData_BlocksAndGems_RoundTripBeyondIntRange(ulong value)
    {
        InProcessGame.Start();
        var save = new SaveData();
        GameData.IAPCurrency.Value = value;
        save.SaveNumberOfCurrency(value);
        SaveData.SaveIAPCurrency();
        GameData.UnitsOfProduct.Value = 1;
        GameData.IAPCurrency.Value = 1;

        save.LoadNumberOfCurrency();
        SaveData.LoadIAPCurrency();

        Assert.Equal(value, GameData.UnitsOfProduct.Value);
        Assert.Equal(value, GameData.IAPCurrency.Value);
        GameData.UnitsOfProduct.Value = 0;
    }

    [Fact]
    public void Levels_LevelAndExperience_RoundTrip()
    {
        InProcessGame.Start();
        GameData.Levels.CurrentLevel.Value = 41;
        GameData.Levels.CurrentExp.Value = 12.5f;
        GameData.Levels.Save();
        GameData.Levels.CurrentLevel.Value = 0;
        GameData.Levels.CurrentExp.Value = 0;

        GameData.Levels.Load();

        Assert.Equal(41UL, GameData.Levels.CurrentLevel.Value);
        Assert.Equal(12.5f, GameData.Levels.CurrentExp.Value);
    }

    [Theory]
    [InlineData("none", 42)]
    [InlineData("value", 0)]
    [InlineData("check", 0)]
    [InlineData("no check", 0)]
    [InlineData("copied", 0)]
    public void GetIntSecure_ReadsBackOnlyAnUntamperedValue(string tamper, int expected)
    {
        InProcessGame.Start();
        SaveData.SetIntSecure("test-secure", 42);
        SaveData.SetIntSecure("test-other", 7);
        switch (tamper)
        {
            case "value":
                PlayerPrefs.SetInt("test-secure", 43);
                break;
            case "check":
                PlayerPrefs.SetInt("test-secure_check", PlayerPrefs.GetInt("test-secure_check") + 1);
                break;
            case "no check":
                PlayerPrefs.DeleteKey("test-secure_check");
                break;
            case "copied":
                PlayerPrefs.SetInt("test-secure", 7);
                PlayerPrefs.SetInt("test-secure_check", PlayerPrefs.GetInt("test-other_check"));
                break;
        }

        Assert.Equal(expected, SaveData.GetIntSecure("test-secure"));
    }

    [Fact]
    public void Autosave_StoresTheBlocksEveryTimeBetweenAutosaves()
    {
        InProcessGame.Start();
        PlayerPrefs.SetString("blocks", "0");
        GameData.UnitsOfProduct.Value = 777;

        Program.Wait(GameConstants.TimeBetweenAutosaves + 1);

        Assert.True(ulong.Parse(PlayerPrefs.GetString("blocks")) >= 777);
    }
}
