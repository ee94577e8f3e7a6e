using System;
using UnityEngine;

[Serializable]
public class ButtonBehaviour : MonoBehaviour
{
	public void Update()
	{
	}

	public void Start()
	{
		// The label starts white so the exit colour matches the resting colour after a hover.
		guiText.material.color = Color.white;
	}

	//prompts OnMouseDown method for clicking on the button
	public void OnMouseDown()
	{
		// Pressed state; the colour stays red until the cursor leaves, when exit resets it to
		// white.
		guiText.material.color = Color.red;
	}

	//prompts OnMouseEnter method for cursor hovering over the button
	public void OnMouseEnter()
	{
		guiText.material.color = Color.magenta;
	}

	//prompts OnMouseExit method when cursor is NOT hovering over the button
	public void OnMouseExit()
	{
		guiText.material.color = Color.white;
	}
}
