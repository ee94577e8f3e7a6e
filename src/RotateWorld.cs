/*
 * Turns the world under WASD input while spinning playerObj the opposite way, so the ball appears
 * to roll in place. Sink and Float move the ball along z between groundLevel and a limit tied to
 * its x scale. Each call moves it by only one frame's step, so callers must invoke them every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class RotateWorld : MonoBehaviour
{
    public float rotateSpeed;
    public float ballRollSpeed;
    /// <summary>
    /// modSpeed multiplies both the world and ball rotation rates, scaling all movement at once.
    /// </summary>
    public float modSpeed;
    public float sinkRate;
    public float floatRate;
    public float groundLevel;
    public Transform playerObj;

    public RotateWorld()
    {
        rotateSpeed = 1f;
        ballRollSpeed = 1f;
        modSpeed = 1f;
        sinkRate = 1f;
        floatRate = 1f;
    }

    public void Update()
    {
        if (Input.GetKey("w"))
        {
            // W turns the world about its local -x axis and the ball about +x. S, A and D pair
            // their axes the same opposite way.
            transform.Rotate(
                Time.deltaTime * rotateSpeed * modSpeed * Vector3.left, Space.Self);
            playerObj.Rotate(Time.deltaTime * ballRollSpeed * modSpeed * -Vector3.left, Space.Self);
        }

        // Holding opposing keys applies both rotations in one frame, and they cancel out.
        if (Input.GetKey("s"))
        {
            transform.Rotate(
                Time.deltaTime * rotateSpeed * modSpeed * -Vector3.left, Space.Self);
            playerObj.Rotate(Time.deltaTime * ballRollSpeed * modSpeed * Vector3.left, Space.Self);
        }

        if (Input.GetKey("a"))
        {
            transform.Rotate(
                Time.deltaTime * rotateSpeed * modSpeed * -Vector3.up, Space.Self);
            playerObj.Rotate(Time.deltaTime * ballRollSpeed * modSpeed * Vector3.up, Space.Self);
        }

        if (Input.GetKey("d"))
        {
            transform.Rotate(
                Time.deltaTime * rotateSpeed * modSpeed * Vector3.up, Space.Self);
            playerObj.Rotate(Time.deltaTime * ballRollSpeed * modSpeed * -Vector3.up, Space.Self);
        }
    }

    public void Start()
    {
        // Must run before Sink or Float, which measure their limits from this starting z.
        groundLevel = playerObj.position.z;
    }

    public void Sink()
    {
        float z = playerObj.position.z + sinkRate * Time.deltaTime;
        Vector3 position = playerObj.position;
        position.z = z;
        playerObj.position = position;
        // Caps z at groundLevel plus 1.5 times the ball's x scale. With groundLevel 0 and scale 2,
        // the ball stops at z 3.
        if (playerObj.position.z > groundLevel + playerObj.localScale.x * 1.5f)
        {
            z = groundLevel + playerObj.localScale.x * 1.5f;
            position = playerObj.position;
            position.z = z;
            playerObj.position = position;
        }
    }

    /// <summary>
    /// Moves the ball back along -z by floatRate per second, stopping at groundLevel.
    /// </summary>
    public void Float()
    {
        float z = playerObj.position.z - floatRate * Time.deltaTime;
        Vector3 position = playerObj.position;
        position.z = z;
        playerObj.position = position;
        if (!(playerObj.position.z > groundLevel))
        {
            z = groundLevel;
            position = playerObj.position;
            position.z = z;
            playerObj.position = position;
        }
    }

    public void Main()
    {
    }
}
