/*
 * Every rate seconds, spawns a copy of obj at a random point 7.8 units from world's position and
 * parents it to world. The timer starts at zero, so the first spawn comes after rate seconds and
 * then repeats.
 */
using UnityEngine;

[System.Serializable]
public class WorldInstantiator : MonoBehaviour
{
    public GameObject obj;
    public float rate;
    public GameObject world;
    private float timer;

    public WorldInstantiator()
    {
        rate = 3f;
        timer = 0f;
    }

    public void Update()
    {
        if (!(timer < rate))
        {
            Vector3 position = Random.onUnitSphere * 7.8f + world.transform.position;
            GameObject newObj = (GameObject)Object.Instantiate(obj, position,
                transform.rotation);
            newObj.transform.parent = world.transform;
            timer = 0f;
        }

        timer += Time.deltaTime;
    }

    public void Main()
    {
    }
}
