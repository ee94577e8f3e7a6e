/*
 * Handles a click on this object's collider by finding the MainApp instance and sending it the
 * CreditsButton message.
 */
using UnityEngine;

[System.Serializable]
public class CreditsToggle : MonoBehaviour
{
    public CreditsToggle()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        UnityScript.Lang.UnityRuntimeServices.Invoke(Object.FindObjectOfType(typeof(MainApp)), "SendMessage", new object[]{"CreditsButton"}, typeof(MonoBehaviour));
    }

    public void Main()
    {
    }
}
