/*
 * Loads the scene named Level3 when the mouse is pressed on this object's collider.
 */
using UnityEngine;

[System.Serializable]
public class Level3Button : MonoBehaviour
{
    public Level3Button()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        Application.LoadLevel("Level3");
    }

    public void Main()
    {
    }
}
