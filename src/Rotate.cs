/*
 * Spins this object about its local y axis at timeMod degrees per second, frame-rate independent
 * because each step is scaled by Time.deltaTime.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
    public float timeMod;

    public Rotate()
    {
        timeMod = 1f;
    }

    public void Update()
    {
        float y = transform.localEulerAngles.y + Time.deltaTime * timeMod;
        Vector3 eulerAngles = transform.localEulerAngles;
        eulerAngles.y = y;
        transform.localEulerAngles = eulerAngles;
    }

    public void Main()
    {
    }
}
