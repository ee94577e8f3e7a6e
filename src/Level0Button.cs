/*
 * Loads the scene named Level0 when the mouse is pressed on this object's collider.
 */
using UnityEngine;

[System.Serializable]
public class Level0Button : MonoBehaviour
{
    public Level0Button()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        Application.LoadLevel("Level0");
    }

    public void Main()
    {
    }
}
