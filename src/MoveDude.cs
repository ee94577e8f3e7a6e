using System;
using UnityEngine;

[Serializable]
public class MoveDude : MonoBehaviour
{
	public float moveSpeed = 0.1f;
	
	//Obsolete method

	public void Update()
	{
	}

	//fixed update method that moves the object with the W, A, S and D keys

	public void FixedUpdate()
	{
		//moves up with W pressed, 0.1 move speed

		if (Input.GetKey("w"))
		{
			if (rigidbody)
			{
				rigidbody.velocity = Vector3.up * moveSpeed;
			}
		}

		//moves down with S pressed, 0.1 move speed

		if (Input.GetKey("s"))
		{
			if (rigidbody)
			{
				rigidbody.velocity = Vector3.up * -moveSpeed;
			}
		}

		//moves left with A pressed, 0.1 move speed

		if (Input.GetKey("a"))
		{
			if (rigidbody)
			{
				rigidbody.velocity = Vector3.left * moveSpeed;
			}
		}

		//moves right with D pressed, 0.1 move speed

		if (Input.GetKey("d"))
		{
			if (rigidbody)
			{
				// Negated left is right.
				rigidbody.velocity = Vector3.left * -moveSpeed;
			}
		}
	}
}
