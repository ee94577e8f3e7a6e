using System;
using UnityEngine;

[Serializable]
public class MoveSpiritMouse2 : MonoBehaviour
{
	//speed at which mouse follow object on screen
	public float mouseFollowSpeed = 1f;

	//used for camera reference in main game loop
	public Camera cam;

	//true is the slow gear, false is the fast gear
	public bool inFirst = true;

	//Sets the cType value (which assigns the cType to color) to change RuneSpirit appearance and affect
	//0 = RED, 1 = BLUE

	public int cType = 0;

	//sets the effect around the RuneSpirit circle when it is selected - orange, pumpkin
	public GameObject selectedEffect;

	public GameObject proFade;

	public GameObject conFade;

	//sets a 2 second penalty during which the spirit is slowed after the wrong color is touched
	public float penaltyTime = 2f;

	//sets the speed modifier for the object
	private float speedMod = 0f;

	private float gearBoost = 1f;

	private float oSize;

	//sets the start of sets the penalty counter available for use
	private float penaltyCounter;

	//Sets all variables to start of game
	public void Start()
	{
		// The starting x scale is the maximum size that matches can grow the spirit back to.
		oSize = transform.localScale.x;

		// Starting the counter at penaltyTime means the spirit begins with no penalty.
		penaltyCounter = penaltyTime;
	}

	//Method for appearance and controls of spirit

	public void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			//toggles between the slow and the fast gear

			inFirst = !inFirst;
		}

		// While the penalty runs, gear is forced to 0.25 and the selected effect is left as it
		// was.
		if (!(penaltyCounter < penaltyTime))
		{
			if (inFirst)
			{
				gearBoost = 0.1f;

				selectedEffect.SetActiveRecursively(false);
			}
			else
			{
				gearBoost = 2f;

				selectedEffect.SetActiveRecursively(true);
			}
		}
		else
		{
			gearBoost = 0.25f;

			penaltyCounter += Time.deltaTime;
		}
		
		//used for game mechanic on different screen sizes
		Vector3 pos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

		//sets the position of the Runespirit to lerp (hover back and forth) to the cursor
		transform.position = Vector3.Lerp(transform.position, new Vector3(pos.x, pos.y, 0.5f), Time.deltaTime * mouseFollowSpeed * gearBoost);
	}

	public void OnEffect(int t)
	{
		float newSize = 0f;

		//for SoundManager class
		SoundManager soundManager = (SoundManager)FindObjectOfType(typeof(SoundManager));

		//***FOR COLOR MATCH
		if (t == cType)
		{
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "explodeSmall" }, typeof(MonoBehaviour));
			}

			//increases size of the runespirit
			newSize = Mathf.Min(transform.localScale.x + 0.1f, oSize);

			// mouseFollowSpeed grows without an upper limit on every match.
			mouseFollowSpeed += 0.05f;

			//LERP for color change on the RuneSpirit disk
			if (!(conFade.renderer.material.color.a > 0f))
			{
				float target = Mathf.Min(proFade.renderer.material.color.a + 0.01f, 0.5f);

				Color color = proFade.renderer.material.color;

				color.a = target;

				proFade.renderer.material.color = color;
			}
			else
			{
				float target = Mathf.Max(conFade.renderer.material.color.a - 0.01f, 0f);

				Color color = conFade.renderer.material.color;

				color.a = target;

				conFade.renderer.material.color = color;
			}
		}
		else
		{
			//*****FOR COLOR MISMATCH
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "wrongColor" }, typeof(MonoBehaviour));
			}

			// A mismatch shrinks the spirit by 0.2, never below 0.3, e.g. 0.4 → 0.3.
			newSize = Mathf.Max(transform.localScale.x - 0.2f, 0.3f);

			mouseFollowSpeed = Mathf.Max(mouseFollowSpeed - 0.02f, 0.005f);

			// Resetting the counter starts a full penaltyTime of slow movement.
			penaltyCounter = 0f;
		}

		transform.localScale = new Vector3(newSize, newSize, newSize);
	}
}
