using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Food : MonoBehaviour
{
	//sets the speed at which the pickup spins
	public float timeMod = 1f;

	//sets the speed at which the pickup moves to the centre
	public float moveMod = 1f;

	//sets the effect type passed on to the player; 20 is black
	public int mType = 0;

	public GameObject explosion;

	//sets the goal size for the celebration method
	public float goalSize = 3f;

	public Celebration celebration;

	public void Update()
	{
		// Spin speed is in degrees per second, scaled by timeMod.
		float angle = transform.localEulerAngles.y + Time.deltaTime * timeMod;

		//spins the pickup along the Y local axis
		Vector3 euler = transform.localEulerAngles;

		euler.y = angle;

		transform.localEulerAngles = euler;
		// Lerp toward the centre moves a fraction of the remaining distance each frame, so the
		// pickup slows as it arrives.
		transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, 0.4f), Time.deltaTime * moveMod);
	}

	//Method that sets the pickups affect after being selected by the player's spirit

	public IEnumerator OnTriggerEnter(Collider other)
	{
		object player = other.gameObject.GetComponent(typeof(Player));

		if (Boo.Lang.Runtime.RuntimeServices.ToBool(player))
		{
			// The effect is sent before the size check, so every touch of the black pickup grows
			// or shrinks the spirit.
			other.gameObject.SendMessage("OnEffect", mType);

			//for the black pickup, waits to explode until size has grown large enough
			if (mType == 20)
			{
				// While the spirit is smaller than goalSize, the black pickup survives the touch
				// and can be hit again.
				if (other.gameObject.transform.localScale.x < goalSize)
				{
					yield return null;
					yield break;
				}
			}

			GameObject newExplosion = (GameObject)Instantiate(explosion, transform.position, transform.rotation);

			// One frame of emission before emission is switched off gives a short burst.
			yield return new WaitForSeconds(0.01f);

			object particles = newExplosion.GetComponent(typeof(ParticleEmitter));

			if (Boo.Lang.Runtime.RuntimeServices.ToBool(particles))
			{
				Boo.Lang.Runtime.RuntimeServices.SetProperty(particles, "emit", false);
			}

			// Destroy takes effect at the end of the frame, so the sound and celebration below
			// still run.
			Destroy(gameObject);

			SoundManager soundManager = (SoundManager)FindObjectOfType(typeof(SoundManager));

			if (mType == 20)
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "explodeBig" }, typeof(MonoBehaviour));
				}

				// The celebration is spawned at this pickup's position and its Go coroutine is
				// started by reflective call.
				object newCelebration = Instantiate(celebration, transform.position, transform.rotation);

				UnityScript.Lang.UnityRuntimeServices.Invoke(newCelebration, "Go", new object[] { }, typeof(MonoBehaviour));
			}
			else
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
				{
					UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "absorb2" }, typeof(MonoBehaviour));
				}
			}
		}

		yield return null;
	}

	public void OnEffect()
	{
		//obsolete method
	}
}
