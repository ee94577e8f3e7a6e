/*
 * Hides the assigned tutMenu object and all its children on Awake, then shows them all again when
 * this object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class PlayButton : MonoBehaviour
{
    public GameObject tutMenu;

    public PlayButton()
    {
    }

    public void Awake()
    {
        tutMenu.SetActiveRecursively(false);
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        tutMenu.SetActiveRecursively(true);
    }

    public void Main()
    {
    }
}
