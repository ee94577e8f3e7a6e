/*
 * Shows the global sound setting as a clickable GUIText label and flips it on click. On Start it
 * asks SoundManager to report the current state, which arrives through SetSound. A click inverts
 * the local flag and pushes it to SoundManager and MusicManager through ToggleSound.
 */
using UnityEngine;

[System.Serializable]
public class SoundToggle : MonoBehaviour
{
    private bool sound;

    public SoundToggle()
    {
        // Default used until SoundManager replies. If no SoundManager exists, the label keeps its
        // scene text and the flag stays true.
        sound = true;
    }

    public void Start()
    {
        object obj = Object.FindObjectOfType(typeof(SoundManager));
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(obj)) UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "SendMessage", new object[]{"PingMe", gameObject}, typeof(MonoBehaviour));
    }

    public void Update()
    {
    }

    public void SetSound(bool s)
    {
        if (s)
        {
            sound = true;
            guiText.text = "Sound [on]";
        }
        else
        {
            sound = false;
            guiText.text = "Sound [off]";
        }
    }

    public void OnMouseDown()
    {
        object obj = Object.FindObjectOfType(typeof(SoundManager));
        object obj2 = Object.FindObjectOfType(typeof(MusicManager));
        // Flips before sending, so both managers receive the new value. Either manager is skipped
        // if it is missing.
        sound = !sound;
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(obj)) UnityScript.Lang.UnityRuntimeServices.Invoke(obj, "SendMessage", new object[]{"ToggleSound", sound}, typeof(MonoBehaviour));
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(obj2)) UnityScript.Lang.UnityRuntimeServices.Invoke(obj2, "SendMessage", new object[]{"ToggleSound", sound}, typeof(MonoBehaviour));
        if (sound)
        {
            guiText.text = "Sound [on]";
        }
        else
        {
            guiText.text = "Sound [off]";
        }
    }

    public void Main()
    {
    }
}
