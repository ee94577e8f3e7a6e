/*
 * Tests the sound toggle and both audio managers in a scene built by the host. The tests read back
 * which clips each manager's source played and whether music is playing. The constructor runs two
 * frames so the managers exist before messages arrive; one test resets the engine to run without
 * them.
 */
using UnityEngine;
using Xunit;
using static GameFlowTests;

public class SoundTests
{
    public SoundTests()
    {
        Engine.Reset();
        Host.BuildMainAppScene();
        Engine.Frames(2);
    }

    static SoundToggle MakeToggle()
    {
        SoundToggle toggle = Make<SoundToggle>();
        toggle.gameObject.AddComponent<GUIText>();
        Engine.Frame();
        return toggle;
    }

    [Fact]
    public void TheSoundToggleShowsTheManagersStateAndAClickFlipsBothManagers()
    {
        // Sound is turned off before the toggle exists, so its first label must come from the
        // manager's state rather than a default.
        Manager<SoundManager>().SendMessage("ToggleSound", false);
        SoundToggle toggle = MakeToggle();
        Assert.Equal("Sound [off]", toggle.guiText.text);

        Click(toggle);
        Assert.Equal("Sound [on]", toggle.guiText.text);
        // "titles" plays twice: once when the scene starts, and again when the click turns sound
        // back on and restarts the music.
        Assert.Equal(new[] { "titles", "titles" }, Played<MusicManager>());
        Manager<SoundManager>().SendMessage("PlayMyAudio", "gong");
        Assert.Equal(new[] { "gong" }, Played<SoundManager>());

        Click(toggle);
        Assert.Equal("Sound [off]", toggle.guiText.text);
        Assert.False(Source<MusicManager>().isPlaying);
    }

    [Fact]
    public void WithoutManagersTheSoundToggleOnlyFlipsItsLabel()
    {
        Engine.Reset();
        SoundToggle toggle = MakeToggle();
        // With no manager to read from, the label stays unset until the first click flips it to
        // off.
        Assert.Null(toggle.guiText.text);

        Click(toggle);
        Assert.Equal("Sound [off]", toggle.guiText.text);
    }

    [Fact]
    public void EachSoundNamePlaysItsClipOnceAndUnknownNamesOrSoundOffPlayNothing()
    {
        Component manager = Manager<SoundManager>();
        string[] names = { "absorb1", "absorb2", "absorb3", "absorb4", "absorb5", "speedUp", "speedDown",
            "explodeBig", "explodeMedium", "explodeSmall", "wrongColor", "gong", "applause" };
        string[] clips = { "absorb_1", "absorb_2", "absorb_3", "absorb_4", "absorb_5", "speedUp", "speedDown",
            "explode_big", "explode_med", "explode_small", "wrongColor", "gong", "applause" };
        foreach (string name in names)
        {
            manager.SendMessage("PlayMyAudio", name);
        }
        // Names are case-sensitive, so "Gong" adds nothing and clips keeps exactly one entry per
        // known name.
        manager.SendMessage("PlayMyAudio", "Gong");
        Assert.Equal(clips, Played<SoundManager>());

        manager.SendMessage("ToggleSound", false);
        manager.SendMessage("PlayMyAudio", "gong");
        Assert.Equal(clips.Length, Played<SoundManager>().Length);
    }

    [Fact]
    public void MusicPausesWhenSoundGoesOffRestartsWhenItComesBackAndStaysOffOnLoads()
    {
        Component music = Manager<MusicManager>();

        music.SendMessage("ToggleSound", false);
        Assert.False(Source<MusicManager>().isPlaying);
        // Loading a level while sound is off starts no new track. Turning sound on afterwards
        // plays that level's track, which the asserts expect as level4.
        Application.LoadLevel("Level3");
        Engine.Frame();
        Assert.Equal(new[] { "titles" }, Played<MusicManager>());

        music.SendMessage("ToggleSound", true);
        Assert.True(Source<MusicManager>().isPlaying);
        Assert.Equal(new[] { "titles", "level4" }, Played<MusicManager>());
    }
}
