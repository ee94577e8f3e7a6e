/*
 * Tests the menu buttons one at a time. Each test creates a button with the shared helpers, drives
 * it with clicks, frames, messages or queued input, then checks the loaded level, the quit flag,
 * whether the tutorial is shown, or the label colour.
 */
using UnityEngine;
using Xunit;
using static GameFlowTests;

public class MenuTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the engine is reset before every test.
    /// </summary>
    public MenuTests() => Engine.Reset();

    [Fact]
    public void EachLevelButtonLoadsItsLevel()
    {
        // Level buttons load indices two higher than their own number: Level0 loads 2 and Level3
        // loads 5.
        Click(Make<Level0Button>());
        Assert.Equal(2, Application.loadedLevel);
        Click(Make<Level1Button>());
        Assert.Equal(3, Application.loadedLevel);
        Click(Make<Level2Button>());
        Assert.Equal(4, Application.loadedLevel);
        Click(Make<Level3Button>());
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void ThePlayButtonHidesTheTutorialAtWakeAndShowsItOnClick()
    {
        PlayButton play = Make<PlayButton>();
        play.tutMenu = new GameObject("TutMenu");

        // One frame lets the wake step hide the tutorial menu before the click shows it again.
        Engine.Frame();
        Assert.False(play.tutMenu.active);
        Click(play);
        Assert.True(play.tutMenu.active);
    }

    [Fact]
    public void TheTutorialIgnoresHeldInputThenAKeyOrClickLoadsLevel0()
    {
        Make<Tut1Continue>();
        // Escape and the left button are already down on the tutorial's first frame, so neither
        // may count as a continue.
        Input.keysDown.Add(KeyCode.Escape);
        Input.mouseDown.Add(0);
        Engine.Frame();
        Assert.False(Application.isLoadingLevel);
        Assert.Equal(0, Application.loadedLevel);

        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);

        Tut1Continue next = Make<Tut1Continue>();
        Engine.Frame();
        Input.mouseDown.Add(0);
        Engine.Frame();
        // Unity's bool conversion is false for a destroyed object, so the click must destroy the
        // second instance while level 2 stays loaded.
        Assert.False(next);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void QuitToMenuLoadsTheMainMenuAndQuitEndsTheRun()
    {
        Click(Make<QuitToMenu>());
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Engine.quit);

        Click(Make<QuitButton>());
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AButtonLabelIsWhiteMagentaOnHoverRedWhenPressedAndWhiteOnLeaving()
    {
        ButtonBehaviour button = Make<ButtonBehaviour>();
        GUIText label = button.gameObject.AddComponent<GUIText>();
        Engine.Frame();
        Assert.Equal(Color.white, label.material.color);

        button.SendMessage("OnMouseEnter");
        Assert.Equal(Color.magenta, label.material.color);
        button.SendMessage("OnMouseDown");
        Assert.Equal(Color.red, label.material.color);
        button.SendMessage("OnMouseExit");
        Assert.Equal(Color.white, label.material.color);
    }
}
