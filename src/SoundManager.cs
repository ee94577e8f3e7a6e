/*
 * Plays named sound effects as one-shot clips on this object's AudioSource, unless sound has been
 * switched off. It survives scene loads, so one manager keeps the on/off state across levels.
 * Other scripts reach it by message. ToggleSound sets the flag, PingMe reports it back to a caller
 * through SetSound, and PlayMyAudio maps a name to one of the assigned clips.
 */
using UnityEngine;

[System.Serializable]
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Clip fields are assigned in the inspector. The names passed to PlayMyAudio differ from the
    /// field names, such as "absorb1" for absorb_1 and "explodeMedium" for explode_med.
    /// </summary>
    public AudioClip absorb_1;
    public AudioClip absorb_2;
    public AudioClip absorb_3;
    public AudioClip absorb_4;
    public AudioClip absorb_5;
    public AudioClip speedUp;
    public AudioClip speedDown;
    public AudioClip explode_big;
    public AudioClip explode_med;
    public AudioClip explode_small;
    public AudioClip wrongColor;
    public AudioClip gong;
    public AudioClip applause;
    /// <summary>
    /// Starts true, so sounds play until ToggleSound(false) arrives. It is the only gate
    /// PlayMyAudio checks.
    /// </summary>
    private bool sound;

    public SoundManager()
    {
        sound = true;
    }

    public void Start()
    {
        // Keeps this object alive across Application.LoadLevel calls, so the on/off choice made in
        // one scene carries into later ones.
        Object.DontDestroyOnLoad(this);
    }

    public void Update()
    {
    }

    public void ToggleSound(bool soundOn)
    {
        sound = soundOn;
    }

    public void PingMe(GameObject obj)
    {
        // Replies by invoking SetSound on the scripts of obj. Because SendMessage uses its default
        // options, a receiver without SetSound logs an error.
        obj.SendMessage("SetSound", sound);
    }

    /// <summary>
    /// Names are compared exactly and case-sensitively. An unrecognised name, such as "absorb6" or
    /// "ExplodeBig", plays nothing and reports nothing.
    /// </summary>
    public void PlayMyAudio(string theSound)
    {
        if (!sound)
        {
            return;
        }

        // Each name maps to one clip field. PlayOneShot lets several effects overlap on the single
        // AudioSource instead of restarting it.
        if (theSound == "absorb1")
        {
            // Needs an AudioSource on this object, reached through the audio shortcut property.
            audio.PlayOneShot(absorb_1);
        }
        else
        {
            if (theSound == "absorb2")
            {
                audio.PlayOneShot(absorb_2);
            }
            else
            {
                if (theSound == "absorb3")
                {
                    audio.PlayOneShot(absorb_3);
                }
                else
                {
                    if (theSound == "absorb4")
                    {
                        audio.PlayOneShot(absorb_4);
                    }
                    else
                    {
                        if (theSound == "absorb5")
                        {
                            audio.PlayOneShot(absorb_5);
                        }
                        else
                        {
                            if (theSound == "speedUp")
                            {
                                audio.PlayOneShot(speedUp);
                            }
                            else
                            {
                                if (theSound == "speedDown")
                                {
                                    audio.PlayOneShot(speedDown);
                                }
                                else
                                {
                                    if (theSound == "explodeBig")
                                    {
                                        audio.PlayOneShot(explode_big);
                                    }
                                    else
                                    {
                                        // Player sends "explodeMedium" when the ball pops, and
                                        // "absorb1" on each shrinking hit.
                                        if (theSound == "explodeMedium")
                                        {
                                            audio.PlayOneShot(explode_med);
                                        }
                                        else
                                        {
                                            if (theSound == "explodeSmall")
                                            {
                                                audio.PlayOneShot(explode_small);
                                            }
                                            else
                                            {
                                                if (theSound == "wrongColor")
                                                {
                                                    audio.PlayOneShot(wrongColor);
                                                }
                                                else
                                                {
                                                    if (theSound == "gong")
                                                    {
                                                        audio.PlayOneShot(gong);
                                                    }
                                                    else
                                                    {
                                                        if (theSound == "applause")
                                                        {
                                                            audio.PlayOneShot(applause);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void Main()
    {
    }
}
