/*
 * Starts the game on fresh saves and checks the startup path: the Splash scene, the Title after
 * about 4.8 s, Home with a loading percentage, and the daily-bonus prefs.
 */
using System;
using UnityEngine;
using Xunit;
using static TestKit;

public class SplashTests
{
    [Fact]
    public void StartShowsSplashThenTitleThenLoadsHome()
    {
        Host.Start(NewSave());
        Assert.Equal("Splash", Engine.ActiveScene);
        // The camera drifts 9 units a second, whatever the frame time.
        var camera = Host.Find("Main Camera").transform;
        float x = camera.position.x;
        Host.Wait(1f);
        // At 9 units a second, one second moves the camera 9 to the left, within 0.2.
        Assert.Equal(x - 9, camera.position.x, 0.2f);
        Host.Wait(3.8f);
        Assert.False(Host.Find("Title").activeSelf);
        Host.Wait(0.4f);
        Assert.True(Host.Find("Title").activeSelf);
        Host.Wait(2f);
        Assert.Equal("Home", Engine.ActiveScene);
        Host.Wait(0.2f);
        // The text is a whole percentage with no leading zero, such as 37%.
        Assert.Matches("^[1-9][0-9]*%$", Text("Scenload_text"));
        Host.Wait(2f);
        Assert.Null(Host.Find("SplashCanvas"));
    }

    [Fact]
    public void DailyBonusOnlyOnALaterDay()
    {
        var save = NewSave();
        Host.Start(save);
        Host.Wait(5.2f);
        Assert.Equal(DateTime.Today.Day, Pref("_DateInGame"));
        Assert.Equal(0, Pref("ResetDailyBonus"));
        Assert.Equal(0, Pref("ExtraBonus"));

        // Moving the saved year back makes today a later day, so the restart sets both bonus flags
        // to 1 and saves the current year.
        PlayerPrefs.SetInt("_YearInGame", DateTime.Today.Year - 1);
        PlayerPrefs.Save();
        Host.Start(save);
        Host.Wait(5.2f);
        Assert.Equal(1, Pref("ResetDailyBonus"));
        Assert.Equal(1, Pref("ExtraBonus"));
        Assert.Equal(DateTime.Today.Year, Pref("_YearInGame"));
    }
}
