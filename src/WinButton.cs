/*
 * Clicking this object sends ContinueToNextLevel to the MainApp instance found in the scene, which
 * handles moving to the next level.
 */
using UnityEngine;

[System.Serializable]
public class WinButton : MonoBehaviour
{
    public WinButton()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        UnityScript.Lang.UnityRuntimeServices.Invoke(Object.FindObjectOfType(typeof(MainApp)), "SendMessage", new object[]{"ContinueToNextLevel"}, typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
