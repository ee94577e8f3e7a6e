using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menion : MonoBehaviour
{
	//sets the speed at which the Grey object spins
	public float timeMod = 1f;

	//sets the speed at which the Grey object moves to the centre
	public float moveMod = 1f;

	//sets the effect type passed on to the object it touches
	public int mType = 0;

	public GameObject explosion;

	public void Update()
	{
		float angle = transform.localEulerAngles.z + Time.deltaTime * timeMod;

		//spins the Grey enemy along the z axis
		Vector3 euler = transform.localEulerAngles;

		euler.z = angle;

		transform.localEulerAngles = euler;
		transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, 0.4f), Time.deltaTime * moveMod);
	}

	//triggers affect for spirit along with explosion effect

	public IEnumerator OnTriggerEnter(Collider other)
	{
		// Every object this touches gets OnEffect, including pickups, other enemies and goop,
		// whose OnEffect does nothing.
		other.gameObject.SendMessage("OnEffect", mType);

		object menion = other.gameObject.GetComponent(typeof(Menion));

		//other enemies, pickups and goop do not trigger an explosion
		object food = other.gameObject.GetComponent(typeof(Food));

		object goop = other.gameObject.GetComponent(typeof(Goop));

		// Only a touch from something that is not a Menion, Food or Goop, in practice the spirit,
		// destroys this enemy.
		if (!Boo.Lang.Runtime.RuntimeServices.ToBool(menion))
		{
			if (!Boo.Lang.Runtime.RuntimeServices.ToBool(food))
			{
				if (!Boo.Lang.Runtime.RuntimeServices.ToBool(goop))
				{
					GameObject newExplosion = (GameObject)Instantiate(explosion, transform.position, transform.rotation);

					// One frame of emission before emission is switched off gives a short burst.
					yield return new WaitForSeconds(0.01f);

					object particles = newExplosion.GetComponent(typeof(ParticleEmitter));

					if (Boo.Lang.Runtime.RuntimeServices.ToBool(particles))
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(particles, "emit", false);
					}

					Destroy(gameObject);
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
