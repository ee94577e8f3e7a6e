/*
 * Leaves the tutorial for scene Level0 on any key or mouse press. Start resets input, so buttons
 * held from the previous screen read as released for a frame.
 */
using UnityEngine;

[System.Serializable]
public class Tut1Continue : MonoBehaviour
{
    public GameObject popup;

    public Tut1Continue()
    {
    }

    public void Start()
    {
        Input.ResetInputAxes();
    }

    public void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.anyKeyDown)
        {
            Application.LoadLevel("Level0");
        }
    }

    public void OnMouseDown()
    {
        Application.LoadLevel("Level0");
    }

    public void Main()
    {
    }
}
