using UnityEngine;

[System.Serializable]
public class Level1Button : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
	
	}

	/// <summary>
	/// Unity calls this only if the object has a collider; clicks elsewhere never load.
	/// </summary>
	public void OnMouseDown()
	{
		Application.LoadLevel("Level1");
	}

	public void Main () {
	
	}
}
