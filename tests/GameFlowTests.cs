using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time, each from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests
{
    readonly MainApp app;

    public GameFlowTests()
    {
        Engine.Reset();
        app = Host.BuildMainAppScene();
    }

    static AudioSource Source<T>() where T : Component => ((Component)Object.FindObjectOfType(typeof(T))).audio;

    [Fact]
    public void StartKeepsTheMenusHidesThemAndLoadsTheMainMenuWithTitleMusic()
    {
        Engine.Frames(2);

        Assert.Equal(1, Application.loadedLevel);
        Assert.True(app && app.pauseMenu && app.creditsMenu && app.winMenu);
        Assert.False(app.pauseMenu.active || app.creditsMenu.active || app.winMenu.active);
        Assert.Equal("titles", Source<MusicManager>().clip.name);
        Assert.True(Source<MusicManager>().isPlaying);
    }
}
