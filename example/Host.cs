// The start: plays the host's part for the MainApp scene on the stand-in engine in stubs/.
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Makes what the MainApp scene holds for MainApp's fields: the three menus, a QuoteControl
    /// with a GUIText on the win menu, and the two managers with an AudioSource and named blank clips.
    /// </summary>
    public static MainApp BuildMainAppScene()
    {
        MainApp app = new GameObject("MainApp").AddComponent<MainApp>();
        app.pauseMenu = new GameObject("PauseMenu");
        app.creditsMenu = new GameObject("CreditsMenu");
        app.winMenu = new GameObject("WinMenu");
        GameObject quote = new GameObject("Quote");
        quote.transform.parent = app.winMenu.transform;
        quote.AddComponent<GUIText>();
        app.quote = quote.AddComponent<QuoteControl>();
        AddClips(Manager<SoundManager>());
        AddClips(Manager<MusicManager>());
        return app;
    }

    static T Manager<T>() where T : MonoBehaviour, new()
    {
        GameObject manager = new GameObject(typeof(T).Name);
        manager.AddComponent<AudioSource>();
        return manager.AddComponent<T>();
    }

    static void AddClips(MonoBehaviour manager)
    {
        foreach (FieldInfo field in manager.GetType().GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(manager, new AudioClip { name = field.Name });
            }
        }
    }

    public static void Main()
    {
        BuildMainAppScene();
        Engine.Frames(2);
    }
}
