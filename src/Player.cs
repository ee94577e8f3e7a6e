/*
 * Resizes the player ball from an effect code. A code matching cType grows it, and code 20 leaves
 * it unchanged. Any other code shrinks it, and once it reaches the minimum size it explodes, is
 * destroyed and reports a lost level.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
    public int cType;
    public GameObject explosion;
    private float oSize;

    public Player()
    {
        cType = 0;
    }

    public void Start()
    {
        oSize = transform.localScale.x;
    }

    public void Update()
    {
    }

    public System.Collections.IEnumerator OnEffect(int t)
    {
        float newSize = 0;
        if (t == cType)
        {
            // Grows by 0.2 per matching hit, capped at 30, so 29.9 becomes 30.
            newSize = Mathf.Min(transform.localScale.x + 0.2f, 30f);
        }
        else
        {
            if (t == 20)
            {
                newSize = transform.localScale.x;
            }
            else
            {
                object soundManager = Object.FindObjectOfType(typeof(SoundManager));
                if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager)) UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[]{"absorb1"}, typeof(MonoBehaviour));
                // Shrinks by 0.1 but never below 0.1. A scale of 0.15 lands exactly on 0.1 and
                // takes the explosion branch below, while 0.3 becomes 0.2 and survives.
                newSize = Mathf.Max(transform.localScale.x - 0.1f, 0.1f);
                if (!(newSize > 0.1f))
                {
                    if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager)) UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[]{"explodeMedium"}, typeof(MonoBehaviour));
                    GameObject explosionObj = (GameObject)Object.Instantiate(explosion, transform.position, transform.rotation);
                    // Yields briefly so the spawned explosion runs before its emitter's emit flag
                    // is turned off.
                    yield return new WaitForSeconds(0.01f);
                    object emitter = explosionObj.GetComponent(typeof(ParticleEmitter));
                    if (Boo.Lang.Runtime.RuntimeServices.ToBool(emitter)) Boo.Lang.Runtime.RuntimeServices.SetProperty(emitter, "emit", false);
                    Object.Destroy(gameObject);
                    UnityScript.Lang.UnityRuntimeServices.Invoke(Object.FindObjectOfType(typeof(MainApp)), "SendMessage", new object[]{"OnLevelLost"}, typeof(MonoBehaviour));
                }
            }
        }

        // Only x is read above, and the result is written to all three axes, which keeps the scale
        // uniform.
        transform.localScale = new Vector3(newSize, newSize, newSize);
    }

    public void Main()
    {
    }
}
