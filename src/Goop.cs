using System;
using UnityEngine;

[Serializable]
public class Goop : MonoBehaviour
{
	public RotateWorld world;

	public float speedMod = 0.5f;
	
	//Obsolete method

	public void Update()
	{
	}

	//Prompts affect to be passed to object if it collides with green/grey area

	public void OnTriggerEnter(Collider other)
	{
		// Only an object named exactly "Green" triggers the world speed change.
		if (other.gameObject.name == "Green")
		{
			world.modSpeed = speedMod;

			object soundManager = FindObjectOfType(typeof(SoundManager));

			// speedMod above 1 plays the speed-up sound, below 1 the slow-down sound, and exactly
			// 1 plays nothing.
			if (speedMod > 1f)
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "speedUp" }, typeof(MonoBehaviour));
				}
			}

			if (speedMod < 1f)
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "speedDown" }, typeof(MonoBehaviour));
				}
			}
		}
	}

	//Removes affect from object when leaving green/grey area

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "Green")
		{
			// Leaving the area always restores normal world speed, whatever speedMod was.
			world.modSpeed = 1f;
		}
	}

	//Obsolete method

	public void OnEffect()
	{
	}
}
