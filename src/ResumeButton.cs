using System;
using UnityEngine;

[Serializable]
public class ResumeButton : MonoBehaviour
{
	//Obsolete method

	public void Update()
	{
	}

	//Toggles the pause menu to resume the game

	public void OnMouseDown()
	{
		// Routes to PauseButton so resuming shares the one paused flag with Escape.
		UnityScript.Lang.UnityRuntimeServices.Invoke(FindObjectOfType(typeof(MainApp)), "SendMessage", new object[] { "PauseButton" }, typeof(MonoBehaviour));
	}
}
