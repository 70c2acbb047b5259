using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests
{
    static string NewSave() => Path.Combine(Path.GetTempPath(), "zs-" + Guid.NewGuid().ToString("N"));

    [Fact]
    public void StartShowsSplashThenTitleThenLoadsHome()
    {
        Host.Start(NewSave());
        Assert.Equal("Splash", Engine.ActiveScene);
        Host.Wait(4.8f);
        Assert.False(Host.Find("Title").activeSelf);
        Host.Wait(0.4f);
        Assert.True(Host.Find("Title").activeSelf);
        Host.Wait(2f);
        Assert.Equal("Home", Engine.ActiveScene);
        Host.Wait(0.2f);
        Assert.Matches("^[1-9][0-9]*%$", Host.Find("Scenload_text").GetComponent<Text>().text);
        Host.Wait(2f);
        Assert.Null(Host.Find("SplashCanvas"));
    }

    [Fact]
    public void DailyBonusOnlyOnALaterDay()
    {
        var save = NewSave();
        Host.Start(save);
        Host.Wait(5.2f);
        Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("_DateInGame"));
        Assert.Equal(0, PlayerPrefs.GetInt("ResetDailyBonus"));
        Assert.Equal(0, PlayerPrefs.GetInt("ExtraBonus"));

        PlayerPrefs.SetInt("_YearInGame", DateTime.Today.Year - 1);
        PlayerPrefs.Save();
        Host.Start(save);
        Host.Wait(5.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("ResetDailyBonus"));
        Assert.Equal(1, PlayerPrefs.GetInt("ExtraBonus"));
        Assert.Equal(DateTime.Today.Year, PlayerPrefs.GetInt("_YearInGame"));
    }
}
