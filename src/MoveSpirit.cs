using System;
using UnityEngine;

[Serializable]
public class MoveSpirit : MonoBehaviour
{
	//spirit is assigned to the Runespirit key- see editor
	public string key = "t";

	public Transform spirit;

	//sets the speed at which the spirit moves to the object
	public float moveMod = 1f;

	public void Update()
	{
		// The spirit only moves while the key is held; z is pinned to -2.
		if (spirit && Input.GetKey(key))
		{
			spirit.position = Vector3.Lerp(new Vector3(spirit.position.x, spirit.position.y, -2), new Vector3(transform.position.x, transform.position.y, -2), Time.deltaTime * moveMod);
		}
	}
}
