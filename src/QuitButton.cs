/*
 * Calls Application.Quit when this object's collider is clicked, closing the running application.
 */
using UnityEngine;

[System.Serializable]
public class QuitButton : MonoBehaviour
{
    public QuitButton()
    {
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        Application.Quit();
    }

    public void Main()
    {
    }
}
