using System;
using UnityEngine;

[Serializable]
public class QuitToMenu : MonoBehaviour
{
	//Obsolete method

	public void Update()
	{
	}

	//Loads main menu

	public void OnMouseDown()
	{
		// Any time freeze is undone by MainApp's OnLevelWasLoaded after the load.
		Application.LoadLevel("MainMenu");
	}
}
