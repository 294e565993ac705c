using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void IntroFadesToMainMenu()
    {
        Host.AddScene("Intro", () => new GameObject("Intro").AddComponent<IntroScript>());
        Host.AddScene("MainMenu", () => new GameObject("Menu"));
        Host.Reset();
        Application.LoadLevel("Intro");
        for (int frame = 0; frame < 10; frame++) Host.Frame(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
