// Builds each scene the game loads, as Unity would from the scene file.
using System;

public static class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            case "Splash": SplashScene.Build(); break;
            case "Home": HomeScene.Build(); break;
            case "DemoScene 2": case "AreaScene_2": case "AreaScene_3": GameScene.Build(); break;
            default: throw new ArgumentException("no scene " + name);
        }
    }
}
