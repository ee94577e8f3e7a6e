using System;
using UnityEngine;

[Serializable]
public class Instantiator : MonoBehaviour
{
	public GameObject obj;

	//sets the rate at which pickups are spawned
	public float rate = 3f;

	//timer for between instantiated obejcts
	private float timer = 0f;

	public void Update()
	{
		//only instantiates an object if the rate timer has passed
		if (!(timer < rate))
		{
			//randomizes from which side of the screen the pickup spawns
			int r = UnityEngine.Random.Range(0, 4);

			Vector3 pos = default(Vector3);

			pos.z = 0f;

			if (r == 0)
			{
				// The spawn edge is x = ±8 or y = ±6, with the other coordinate random along that
				// edge.
				pos.x = -8;
				pos.y = UnityEngine.Random.Range(-6f, 6f);
			}
			else
			{
				if (r == 1)
				{
					pos.x = 8;
					pos.y = UnityEngine.Random.Range(-6f, 6f);
				}
				else
				{
					if (r == 2)
					{
						pos.x = UnityEngine.Random.Range(-8f, 8f);
						pos.y = 6;
					}
					else
					{
						if (r == 3)
						{
							pos.x = UnityEngine.Random.Range(-8f, 8f);
							pos.y = -6;
						}
					}
				}
			}

			Instantiate(obj, pos, transform.rotation);

			//restarts timer
			timer = 0f;
		}

		timer += Time.deltaTime;
	}
}
