/*
 * Describes one playable level. On construction it registers itself in the `LevelsManager` list
 * for its type and takes that list's count as its zero-based id. Unlock state is stored in
 * PlayerPrefs under a per-type key plus id, and statistics go through a `LevelStatistic` keyed by
 * the level's name. `Run` counts an attempt, reports events, records itself as `last_level` and
 * loads a scene. `End` writes the run's results into the statistics.
 */
using UnityEngine;

public class Level
{
	public enum LevelType { endless, career, multiplayer };
	public LevelType type;
	#region Scenario
	public enum ScenarioType { Normal, PursuitRun, GoldRun, EscapeRun, Test };
	public ScenarioType scenario;
	#endregion
	public int id; // used from 0 to .....
	public string scene_name;
	public static int Replay_attempts = 0;

	private LevelStatistic _levelStatistic = null;

	public Level(string _scene_name, LevelType _type = LevelType.endless, ScenarioType _scenario = ScenarioType.Normal)
	{
		this.scene_name = _scene_name;
		this.type = _type;
		this.scenario = _scenario;
		// Construction order sets the id. For example, the third career level built gets id 2 and
		// number 3.
		switch (_type)
		{
			case LevelType.endless:
				id = LevelsManager.Levels_Endless.Count;
				LevelsManager.Levels_Endless.Add(this);
				break;
			case LevelType.career:
				id = LevelsManager.Levels_Career.Count;
				LevelsManager.Levels_Career.Add(this);
				break;
			case LevelType.multiplayer:
				id = LevelsManager.Levels_Multiplayer.Count;
				LevelsManager.Levels_Multiplayer.Add(this);
				break;
		}
	}

	public int number
	{
		get { return id + 1; }
	}

	public string name
	{
		// Example: a career level with id 2 is named "level_career_2". That name prefixes every
		// `LevelStatistic` key.
		get { return "level_" + type.ToString("G") + "_" + id; }
	}

	public LevelStatistic levelStatistic
	{
		get
		{
			// Each get returns a fresh `LevelStatistic` while `_levelStatistic` stays null.
			// Because its values live in PlayerPrefs, separate instances read and write the same
			// keys.
			if (_levelStatistic == null)
			{
				return new LevelStatistic(this);
			}
			return _levelStatistic;
		}
	}

	public static void SaveStars(int n)
	{
		GameSettings.lastStars = n;

		GameSettings.Stars_BestScore = n;
	}

	public bool GetLevel_accesible()
	{
		// The first level of each type is open regardless of what is stored.
		if (id == 0)
		{
			return true;
		}

		switch (type)
		{
			case LevelType.endless:
				// A missing key reads as 0, which means locked.
				return (PlayerPrefs.GetInt("levelChBLOCK" + id, 0)) == 0 ? false : true;
			case LevelType.career:
				return (PlayerPrefs.GetInt("levelChCareerBLOCK" + id, 0)) == 0 ? false : true;
			case LevelType.multiplayer:
				return (PlayerPrefs.GetInt("levelChMultiplayerBLOCK" + id, 0)) == 0 ? false : true;
		}

		return false;
	}

	public void SetLevel_accesible(bool acces = true)
	{
		switch (type)
		{
			case LevelType.endless:
				PlayerPrefs.SetInt("levelChBLOCK" + id, acces ? 1 : 0);
				break;
			case LevelType.career:
				PlayerPrefs.SetInt("levelChCareerBLOCK" + id, acces ? 1 : 0);
				break;
			case LevelType.multiplayer:
				PlayerPrefs.SetInt("levelChMultiplayerBLOCK" + id, acces ? 1 : 0);
				break;
		}
	}

	/**
	 * ACTIONS
	 */

	public void Run()
	{
		levelStatistic.Attempts++;

		SingletonBehaviour<SWRVE_EventsManager>.instance.LevelBegins();

		// `Replay` compares `currentLevel` with `last_level` before `last_level` is updated below.
		// So it reports whether this same level was the one run last.
		if (LevelsManager.Replay)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.ActionAfterRoadBlock("restart");
			Replay_attempts++;
		}
		else
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.ActionAfterRoadBlock("run_another_level");
			Replay_attempts = 0;
		}

		LevelsManager.last_level = this;

		// From the main menu the loading scene is loaded; from anywhere else the current scene is
		// reloaded.
		if (LevelsManager.IsInMainMenu)
		{
			Application.LoadLevel("loadingScene");
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void End()
	{
		// `IsFirstTime` holds when `Attempts` is 1, and `Run` has already raised `Attempts` for
		// this run.
		if (levelStatistic.IsFirstTime)
		{
			levelStatistic.FirstTime = Time.timeSinceLevelLoad;
			levelStatistic.FirstTimeCashEarned = GameSettings.CashErnedForNewScore;
		}

		// These setters store only values larger than the saved ones, so each keeps a best.
		levelStatistic.LongestTime = Time.timeSinceLevelLoad;
		levelStatistic.TopScore = GameSettings.score;
		levelStatistic.TopSpeed = GameSettings.speed;
		levelStatistic.TopStar = GameSettings.lastStars;
		levelStatistic.TopCashErned = GameSettings.CashErnedForNewScore;

		// SWRVE Events && Attributes:
		SingletonBehaviour<SWRVE_EventsManager>.instance.LevelEnds(true);
		SingletonBehaviour<SWRVE_Attributes_Manager>.instance.UpdateUserAttributes();
		SingletonBehaviour<SWRVE_Attributes_Manager>.instance.UpdateUserCurrencies();
	}

	public void Exit()
	{

	}
}
