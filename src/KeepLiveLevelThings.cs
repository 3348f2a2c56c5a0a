/*
 * Keeps one persistent object across scene loads and uses it to toggle a list of managed objects
 * through their `IWakeUp` component. In the main menu and in "loadingScene" it puts them to sleep
 * and enables the menu sound. In any other scene it wakes them and disables the sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeepLiveLevelThings : SingletonBehaviour<KeepLiveLevelThings>
{
	public AudioSource mainMenuSound;
	public List<GameObject> ThingsToManage = new List<GameObject>();
	private IWakeUp elementAtHand;
	/// <summary>
	/// Static, so the first instance survives and every later instance destroys itself in `Awake`.
	/// </summary>
	private static bool objectCreated = false;

	void Awake()
	{
		if (!objectCreated)
		{
			objectCreated = true;
			DontDestroyOnLoad(gameObject);
			// Called directly because the scene that was already loaded when this first instance
			// wakes must also be handled.
			OnLevelWasLoaded(0);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}

	void OnLevelWasLoaded(int i)
	{
		if (LevelsManager.IsInMainMenu)
		{
			SleepForLevel();
		}
		else if (Application.loadedLevelName == "loadingScene")
		{
			SleepForLoadingLevel();
		}
		else
		{
			WakeUpForLevel();
		}
	}

	public void WakeUpForLevel()
	{
		foreach (GameObject go in ThingsToManage)
		{
			// Each entry in `ThingsToManage` is expected to carry an `IWakeUp` component.
			elementAtHand = (IWakeUp)go.GetComponent(typeof(IWakeUp));
			elementAtHand.WakeUp();
		}
		mainMenuSound.gameObject.SetActive(false);
	}

	public void SleepForLoadingLevel()
	{
		foreach (GameObject go in ThingsToManage)
		{
			elementAtHand = (IWakeUp)go.GetComponent(typeof(IWakeUp));
			elementAtHand.Sleep();
		}
		mainMenuSound.gameObject.SetActive(true);
	}

	public void SleepForLevel()
	{
		foreach (GameObject go in ThingsToManage)
		{
			elementAtHand = (IWakeUp)go.GetComponent(typeof(IWakeUp));
			elementAtHand.Sleep();
		}
		mainMenuSound.gameObject.SetActive(true);
	}
}
