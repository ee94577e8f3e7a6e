using System;
using UnityEngine;

[Serializable]
public class MoveButterfly : MonoBehaviour
{
	//used if the object is to follow the spirit and NOT the cursor
	public Transform spirit;

	//sets the speed at which the spirit follows the object
	public float followSpeed = 1f;

	//can be used to make sure game objects cannot collide and cause trigger methods within the gameplay loop
	public Collider noCollide1;

	//can be used to make sure game objects cannot collide and cause trigger methods within the gameplay2 loop
	public Collider noCollide2;

	public void Start()
	{
		//calls ignore collision method either 1 or twice depending on if one of the noCollide variables is NOT zero
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(collider))
		{
			// Each ignored collider stops both collisions and trigger calls between the pair.
			if (noCollide1)
			{
				Physics.IgnoreCollision((Collider)Boo.Lang.Runtime.RuntimeServices.Coerce(collider, typeof(Collider)), noCollide1);
			}

			if (noCollide2)
			{
				Physics.IgnoreCollision((Collider)Boo.Lang.Runtime.RuntimeServices.Coerce(collider, typeof(Collider)), noCollide2);
			}
		}
	}
	
	//Obsolete method

	public void Update()
	{
	}

	//Fixed update method for collisions with objects

	public void FixedUpdate()
	{
		if (spirit)
		{
			if (rigidbody)
			{
				// Normalizing gives a constant speed of followSpeed however far away the spirit
				// is; zero distance gives a zero vector.
				rigidbody.velocity = Vector3.Normalize(spirit.position - transform.position) * followSpeed;
			}
		}
	}
}
