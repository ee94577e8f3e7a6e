/*
 * Plays the win sequence as a coroutine: applause if a SoundManager exists, the fountain and red
 * burst, then the blue burst, and finally an OnLevelWon message to the MainApp.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Celebration : MonoBehaviour
{
	public GameObject fountain;

	public GameObject redXplode;

	public GameObject blueXplode;

	public Fader blackWash;

	//sets rampItUp flag to false by default
	private bool rampItUp = false;

	//sets rampItDown flag to false by default
	private bool rampItDown = false;

	public void Start()
	{
	}

	public void Update()
	{
		//obsolete asset method
	}

	public IEnumerator Go()
	{
		SoundManager soundManager = (SoundManager)FindObjectOfType(typeof(SoundManager));

		if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "applause" }, typeof(MonoBehaviour));
		}

		fountain.active = true;
		redXplode.active = true;

		// The 0.1 second wait lets the red burst emit briefly before its emitter is switched off,
		// giving one short puff.
		yield return new WaitForSeconds(0.1f);

		object particles = redXplode.GetComponent(typeof(ParticleEmitter));

		if (Boo.Lang.Runtime.RuntimeServices.ToBool(particles))
		{
			// Because particles is typed as object, emit is set through a runtime property call.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(particles, "emit", false);
		}

		blueXplode.active = true;

		yield return new WaitForSeconds(0.1f);

		particles = blueXplode.GetComponent(typeof(ParticleEmitter));

		if (Boo.Lang.Runtime.RuntimeServices.ToBool(particles))
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(particles, "emit", false);
		}

		yield return new WaitForSeconds(1f);

		// The 1 second wait lets the bursts play out before OnLevelWon shows the win menu and
		// stops time.
		UnityScript.Lang.UnityRuntimeServices.Invoke(FindObjectOfType(typeof(MainApp)), "SendMessage", new object[] { "OnLevelWon" }, typeof(MonoBehaviour));

		yield return null;
	}
}
