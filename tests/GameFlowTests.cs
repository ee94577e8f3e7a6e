/*
 * Drives the MainApp scene through start-up, pauses, credits, wins, losses and level loads. Each
 * test sets Input or sends a message, steps Engine frames, then reads menu activity,
 * Time.timeScale, the loaded level and the clips recorded by the two managers' AudioSources. Every
 * test starts from Engine.Reset, a freshly built scene and two frames, because the engine's state
 * is static. The static helpers here (Manager, Source, Played, Click, Make) are also imported by
 * GameplayTests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time, each from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests
{
    /// <summary>
    /// The MainApp from the scene Host builds; its menu fields are what most assertions read.
    /// </summary>
    readonly MainApp app;

    /// <summary>
    /// The first frame wakes and starts the scene's behaviours and carries out any load they ask
    /// for at its end; the first test expects level 1 to be loaded by then.
    /// </summary>
    public GameFlowTests()
    {
        Engine.Reset();
        app = Host.BuildMainAppScene();
        Engine.Frames(2);
    }

    /// <summary>
    /// The first live component of type T; an object that is inactive or destroyed is not found.
    /// </summary>
    internal static T Manager<T>() where T : Component => (T)Object.FindObjectOfType(typeof(T));

    /// <summary>
    /// Host gives each manager's object an AudioSource, so this is the source the manager plays
    /// through.
    /// </summary>
    internal static AudioSource Source<T>() where T : Component => Manager<T>().audio;

    /// <summary>
    /// Host names each blank clip after the manager field it fills, so these strings are field
    /// names, oldest first.
    /// </summary>
    internal static string[] Played<T>() where T : Component => Source<T>().played.Select(clip => clip.name).ToArray();

    /// <summary>
    /// Input clears keysDown at the end of every frame, so a press lasts exactly this one frame.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.keysDown.Add(key);
        Engine.Frame();
    }

    /// <summary>
    /// Sends OnMouseDown straight to the button rather than raycasting, then runs a frame so that
    /// any load or Destroy it asks for is carried out.
    /// </summary>
    internal static void Click<T>(T button) where T : Component
    {
        button.SendMessage("OnMouseDown");
        Engine.Frame();
    }

    /// <summary>
    /// The object is named after the type and is not kept, so the next level load removes it.
    /// </summary>
    internal static T Make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    [Fact]
    public void StartKeepsTheMenusHidesThemAndLoadsTheMainMenuWithTitleMusic()
    {
        // Index 1 is the main menu; the menus must survive that load and are expected hidden, with
        // the titles track playing.
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(app && app.pauseMenu && app.creditsMenu && app.winMenu);
        Assert.False(app.pauseMenu.active || app.creditsMenu.active || app.winMenu.active);
        Assert.Equal("titles", Source<MusicManager>().clip.name);
        Assert.True(Source<MusicManager>().isPlaying);
    }

    [Fact]
    public void EveryLoadRestoresTimeHidesTheMenusAndPlaysTheGongAndTrackOfItsLevel()
    {
        // The start-up load of level 1 plays no gong, so later counts start from zero.
        Assert.Empty(Played<SoundManager>());
        string[] tracks = { "level1", "level2", "level3", "level4" };
        // For each level from 2 to 5, both menus are shown and time is frozen first, so each load
        // has to undo both. Level n is the (n−1)th load, so it expects n−1 gongs and the track at
        // index n−2 (level 2 → level1).
        for (int level = 2; level <= 5; level++)
        {
            app.pauseMenu.SetActiveRecursively(true);
            app.winMenu.SetActiveRecursively(true);
            Time.timeScale = 0f;
            Application.LoadLevel(level);
            Engine.Frame();

            Assert.Equal(1f, Time.timeScale);
            Assert.False(app.pauseMenu.active || app.creditsMenu.active || app.winMenu.active);
            Assert.Equal(level - 1, Played<SoundManager>().Count(name => name == "gong"));
            Assert.Equal(tracks[level - 2], Source<MusicManager>().clip.name);
        }
    }

    [Fact]
    public void EscapePausesAndTheResumeButtonOrEscapeResumes()
    {
        ResumeButton resume = Make<ResumeButton>();

        Press(KeyCode.Escape);
        Assert.True(app.pauseMenu.active);
        Assert.Equal(0f, Time.timeScale);

        Click(resume);
        Assert.False(app.pauseMenu.active);
        Assert.Equal(1f, Time.timeScale);

        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Assert.False(app.pauseMenu.active);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheCreditsToggleShowsAndHidesTheCredits()
    {
        CreditsToggle toggle = Make<CreditsToggle>();

        Click(toggle);
        Assert.True(app.creditsMenu.active);
        Click(toggle);
        Assert.False(app.creditsMenu.active);
    }

    [Fact]
    public void WinningShowsTheWinMenuWithAQuoteAndFreezesTime()
    {
        // Checking NotNull as well keeps the Contains check from passing when both the text and a
        // quote are null.
        app.SendMessage("OnLevelWon");

        Assert.True(app.winMenu.active);
        QuoteControl quote = app.quote;
        Assert.Contains(quote.guiText.text, new[] { quote.quote1, quote.quote2, quote.quote3, quote.quote4, quote.quote5 });
        Assert.NotNull(quote.guiText.text);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ContinueLoadsTheNextLevelOnceAndTheMainMenuAfterTheLastLevel()
    {
        // Level0 is index 2: the reload in the losing test lands on 2.
        Application.LoadLevel("Level0");
        Engine.Frame();
        WinButton button = Make<WinButton>();
        app.SendMessage("OnLevelWon");

        // Two presses in one frame: one gong comes from the Level0 load and one from level 3, so a
        // total of 2 shows the second press loaded nothing more.
        button.SendMessage("OnMouseDown");
        Click(button);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, Played<SoundManager>().Count(name => name == "gong"));
        Assert.False(app.winMenu.active);
        Assert.Equal(1f, Time.timeScale);

        // A continue from level 3 is expected to go back to index 1 with the titles track.
        app.SendMessage("OnLevelWon");
        app.SendMessage("ContinueToNextLevel");
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("titles", Source<MusicManager>().clip.name);
    }

    [Fact]
    public void LosingReloadsTheLevelAfterTwoSecondsOfGameTimeOnly()
    {
        Application.LoadLevel("Level0");
        Engine.Frame();
        GameObject thing = new GameObject("in the level");

        // Pausing first sets timeScale to 0, so 200 frames add no game time and the wait for the
        // reload cannot elapse.
        Press(KeyCode.Escape);
        app.SendMessage("OnLevelLost");
        Engine.Frames(200);
        Assert.True(thing);

        // Unpausing happens during this frame's Update, after its time was added at scale 0. Then
        // 90 frames give 1.8 s and the object still stands, and 15 more give 2.1 s, past the two
        // seconds, so the reload has removed it.
        Press(KeyCode.Escape);
        Engine.Frames(90);
        Assert.True(thing);
        Engine.Frames(15);
        Assert.False(thing);
        Assert.Equal(2, Application.loadedLevel);
    }
}
