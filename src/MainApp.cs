using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainApp : MonoBehaviour
{
	public GameObject pauseMenu;

	public GameObject creditsMenu;

	public GameObject winMenu;

	public QuoteControl quote;

	//sets the last level as the boss level, in this case set to 3
	public int lastLevel = 3;

	//sets the boolean value for pausing the game as false by default
	private bool paused = false;

	//sets the boolean value for the credit screen as false by default
	private bool crediting = false;

	//Keeps the menus across loaded levels

	public void Awake()
	{
		// The menus and this object survive scene loads, so the one MainApp keeps its references.
		DontDestroyOnLoad(pauseMenu);

		DontDestroyOnLoad(creditsMenu);

		DontDestroyOnLoad(winMenu);

		DontDestroyOnLoad(this);
	}

	//Hides pause, credits and win screens and loads the main menu

	public void Start()
	{
		//pauseMenu sets inactive recursively
		pauseMenu.SetActiveRecursively(false);

		//creditsMenu sets inactive recursively
		creditsMenu.SetActiveRecursively(false);

		//winMenu sets inactive recursively
		winMenu.SetActiveRecursively(false);

		//loads the main menu screen
		Application.LoadLevel("MainMenu");
	}

	//Update method that checks for pause screen being activated => escape button

	public void Update()
	{
		// Escape toggles the same state as PauseButton; timeScale 0 freezes scaled-time motion and
		// timers.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (paused)
			{
				pauseMenu.SetActiveRecursively(false);

				paused = false;

				Time.timeScale = 1f;
			}
			else
			{
				pauseMenu.SetActiveRecursively(true);

				paused = true;

				Time.timeScale = 0f;
			}
		}
	}

	//Updates when levels are loaded to reset time, menus and music

	public void OnLevelWasLoaded(int level)
	{
		// Every scene load unpauses and hides all menus, so no pause or win state carries over.
		Time.timeScale = 1f;

		paused = false;

		pauseMenu.SetActiveRecursively(false);

		creditsMenu.SetActiveRecursively(false);

		crediting = false;

		winMenu.SetActiveRecursively(false);

		//play level start audio if current level is not 0 or 1
		if (Application.loadedLevel > 1)
		{
			SoundManager soundManager = (SoundManager)FindObjectOfType(typeof(SoundManager));

			if (Boo.Lang.Runtime.RuntimeServices.ToBool(soundManager))
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(soundManager, "PlayMyAudio", new object[] { "gong" }, typeof(MonoBehaviour));
			}
		}
		
		MusicManager musicManager = (MusicManager)FindObjectOfType(typeof(MusicManager));

		//begins playing music
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(musicManager))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(musicManager, "StartMusic", new object[] { }, typeof(MonoBehaviour));
		}
	}

	//resets the time scale

	public void TutEnd()
	{
		// Resets timeScale without touching the paused flag or the pause menu.
		Time.timeScale = 1f;
	}

	//prompts pause menu, assigned to pause button in-game

	public void PauseButton()
	{
		//unpauses the game if it is already paused
		if (paused)
		{
			//turns pause menu off again
			pauseMenu.SetActiveRecursively(false);

			paused = false;

			//allows widgets to continue to update
			Time.timeScale = 1f;
		}
		else
		{
			//turns pause menu on
			pauseMenu.SetActiveRecursively(true);

			paused = true;

			//stops updates
			Time.timeScale = 0f;
		}
	}

	//prompts credits, asssigned to credits button

	public void CreditsButton()
	{
		//toggles the credits screen
		if (crediting)
		{
			creditsMenu.SetActiveRecursively(false);

			crediting = false;
		}
		else
		{
			creditsMenu.SetActiveRecursively(true);

			crediting = true;
		}
	}

	//Display win screen once sound has played

	public void OnLevelWon()
	{
		winMenu.SetActiveRecursively(true);

		quote.SetQuote();

		// Time is frozen under the win screen until ContinueToNextLevel restores it.
		Time.timeScale = 0f;
	}

	//Prompts to go to next level after win screen is displayed - assigned to continue button on win screen
	public void ContinueToNextLevel()
	{
		Time.timeScale = 1f;

		winMenu.SetActiveRecursively(false);

		// The check stops a double click from starting two loads.
		if (!Application.isLoadingLevel)
		{
			//if the loaded level is NOT the boss level, proceed to load next level
			if (!(Application.loadedLevel == lastLevel))
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			else
			{
				//otherwise the main menu is loaded; the MainApp scene's objects are kept already

				Application.LoadLevel("MainMenu");
			}
		}
	}

	//prompts lose screen, and restarts the level
	public IEnumerator OnLevelLost()
	{
		if (!Application.isLoadingLevel)
		{
			// WaitForSeconds uses scaled time, so the 2 s restart delay stalls while timeScale is
			// 0.
			yield return new WaitForSeconds(2f);

			Application.LoadLevel(Application.loadedLevel);
		}

		yield return null;
	}
}
