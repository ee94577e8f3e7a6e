using UnityEngine;

[System.Serializable]
public class Level2Button : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
	
	}

	/// <summary>
	/// Scene "Level2" must be listed in the build settings or loading fails.
	/// </summary>
	public void OnMouseDown()
	{
		Application.LoadLevel("Level2");
	}

	public void Main () {
	
	}
}
