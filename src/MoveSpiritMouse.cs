using System;
using UnityEngine;

[Serializable]
public class MoveSpiritMouse : MonoBehaviour
{
	public Transform spirit;

	//sets speed at which spirit follows cursor, 1f
	public float mouseFollowSpeed = 1f;

	//assigns the main camera to control spirit
	public Camera cam;

	private RaycastHit hit;

	//Vector 3 value for setting last position spirit was at
	private Vector3 last;

	//Resets the last position at the start of the script
	public void Start()
	{
		last = new Vector3(0, 0, 0);
	}

	public void Update()
	{
		//makes spirit follow mouse if ray cast is true, ray goes INFINITELY
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
		{
			//sets the RuneSpirit to follow the position of the cursor (mouse)
			spirit.position = hit.point;
		}
	}
}
