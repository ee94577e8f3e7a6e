using System;
using UnityEngine;

[Serializable]
public class Fader : MonoBehaviour
{
	//sets fadeIn flag to false by default
	private bool fadeIn = false;

	//sets fadeOut flag to false by default
	private bool fadeOut = false;

	public void Update()
	{
		if (fadeOut)
		{
			// Each frame moves alpha a tiny fraction of the way from where it is toward 0.5.
			float target = Mathf.Lerp(guiTexture.color.a, 0.5f, Time.deltaTime * 0.01f);

			Color color = guiTexture.color;

			color.a = target;

			guiTexture.color = color;

			// The fade-out stops once alpha reaches 0.48 or more.
			if (!(guiTexture.color.a < 0.48f))
			{
				fadeOut = false;
			}
		}

		if (fadeIn)
		{
			float target = Mathf.Lerp(guiTexture.color.a, 0f, Time.deltaTime * 0.01f);

			Color color = guiTexture.color;

			color.a = target;

			guiTexture.color = color;

			// The fade-in stops once alpha is 0.02 or less.
			if (!(guiTexture.color.a > 0.02f))
			{
				fadeIn = false;
			}
		}
	}

	public void FadeIn()
	{
		// Setting one direction clears the other so both never run in the same frame.
		fadeIn = true;
		fadeOut = false;
	}

	public void FadeOut()
	{
		fadeOut = true;
		fadeIn = false;
	}
}
