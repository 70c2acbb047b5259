// Builds each scene the game loads, as Unity would from the scene file.
using System;

public static class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            case "Splash": SplashScene.Build(); break;
            default: throw new ArgumentException("no scene " + name);
        }
    }
}
