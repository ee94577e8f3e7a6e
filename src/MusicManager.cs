using System;
using UnityEngine;

[Serializable]
public class MusicManager : MonoBehaviour
{
	//assigns the clip for the passive music mp3 from within the unity editor

	public AudioClip level1;

	public AudioClip level2;

	public AudioClip level3;

	public AudioClip level4;

	public AudioClip titles;

	private bool sound = true;

	public void Start()
	{
		//sets the music manager playing script as persistent across scenes
		DontDestroyOnLoad(this);
	}

	//Obsolete method

	public void Update()
	{
	}

	//prompts toggle sound on/off

	public void ToggleSound(bool soundOn)
	{
		//sets 'soundOn' to let the toggle true/false decide if sound is playing

		sound = soundOn;

		if (sound)
		{
			StartMusic();
		}
		else
		{
			// Pause, not Stop, but StartMusic calls Play again, so turning sound back on restarts
			// the clip.
			audio.Pause();
		}
	}

	//Method that starts each level with its corresponding music track
	public void StartMusic()
	{
		//if sound is off, no music is started
		if (!sound)
		{
			return;
		}

		int level = Application.loadedLevel;

		// Build index 1 is titles and indices 2 to 5 map to level1 to level4; other indices keep
		// the current clip.
		if (level == 1)
		{
			audio.clip = titles;

			audio.Play();
		}
		else
		{
			if (level == 2)
			{
				audio.clip = level1;

				audio.Play();
			}
			else
			{
				if (level == 3)
				{
					audio.clip = level2;

					audio.Play();
				}
				else
				{
					if (level == 4)
					{
						audio.clip = level3;

						audio.Play();
					}
					else
					{
						if (level == 5)
						{
							audio.clip = level4;

							audio.Play();
						}
					}
				}
			}
		}
	}
}
