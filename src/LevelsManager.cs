/*
 * `LevelMode` is a fixed set of three named modes. `LevelsManager` holds static per-type level
 * lists, the current mode, and the stored current level index for each type; its `Awake` builds
 * the levels, which add themselves to those lists. `currentLevel` picks a list by mode name and
 * indexes it with that type's stored id. `ModeStat` reports the highest level id in its type that
 * has at least one attempt.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMode
{
	private string name;

	private LevelMode(string name)
	{
		this.name = name;
	}
	public string ToString()
	{
		return name;
	}

	public static LevelMode Endless = new LevelMode("endless");
	public static LevelMode Career = new LevelMode("career");
	public static LevelMode Multiplayer = new LevelMode("multiplayer");
}

public class LevelsManager : MonoBehaviour
{
	public class ModeStat
	{
		Level.LevelType type;

		private ModeStat(){}
		private ModeStat(Level.LevelType type)
		{
			this.type = type;
		}

		public int TopReachedLevel
		{
			get
			{
				int max = 0;
				// Chooses the list for this type, with endless as the fallback.
				List<Level> levels = type == Level.LevelType.career ? Levels_Career
					: type == Level.LevelType.multiplayer ? Levels_Multiplayer
					: Levels_Endless;

				foreach (Level level in levels)
				{
					if (level.type == type)
					{
						if (level.levelStatistic.Attempts > 0)
						{
							// `max` starts at 0, so a mode with no attempts also reports 0.
							max = level.id > max ? level.id : max;
						}
					}
				}

				return max;
			}
		}

		#region Pre-loaded variables
		public static ModeStat Career = new ModeStat(Level.LevelType.career);
		public static ModeStat Endless = new ModeStat(Level.LevelType.endless);
		public static ModeStat Multiplayer = new ModeStat(Level.LevelType.multiplayer);
		#endregion
	}

	public static string MainMenuName = "main_menu";
	public static List<Level> Levels_Endless = new List<Level>();
	public static List<Level> Levels_Career = new List<Level>();
	public static List<Level> Levels_Multiplayer = new List<Level>();
	public static LevelMode CurrentMode = LevelMode.Endless;

	public static bool Replay 
	{
		// Compares references. `last_level` is set by `Level.Run`.
		get { return currentLevel == last_level; }
	}
	public static Level last_level = null;
	public static int currentEndlessLevelId
	{
		get { return PlayerPrefs.GetInt("levelCh", 0); }
		set { PlayerPrefs.SetInt("levelCh", value); }
	}
	public static int currentCareerLevelId
	{
		get { return PlayerPrefs.GetInt("levelChCareerId", 0); }
		set { PlayerPrefs.SetInt("levelChCareerId", value); }
	}
	public static int currentMultiplayerLevelId
	{
		get { return PlayerPrefs.GetInt("levelChMultiplayerId", 0); }
		set { PlayerPrefs.SetInt("levelChMultiplayerId", value); }
	}
	public static int currentLevelNumber
	{
		// Always derived from the endless id, whatever the current mode.
		get { return currentEndlessLevelId + 1; }
	}
	public static Level currentLevel
	{
		get
		{
			switch (CurrentMode.ToString())
			{
				// Any mode name other than "career" or "multiplayer" falls through to endless.
				default:
				case "endless":
					// The stored id must be within the list that `Awake` fills; otherwise `List`
					// indexing throws.
					return Levels_Endless[currentEndlessLevelId];

				case "career":
					return Levels_Career[currentCareerLevelId];

				case "multiplayer":
					return Levels_Multiplayer[currentMultiplayerLevelId];
			}
		}
	}

	public static bool IsInMainMenu
	{
		get { return Application.loadedLevelName == MainMenuName; }
	}

	/// <summary>
	/// Each `new Level` appends itself, so the order here fixes the ids: 0 to 2 for career and 0 to
	/// 2 for endless.
	/// </summary>
	void Awake()
	{
		#region Modes Career - Multiplayer
		/**
		 * Career Mode
		 */
		new Level("level_fast_road", Level.LevelType.career, Level.ScenarioType.PursuitRun);
		new Level("level_road_66", Level.LevelType.career, Level.ScenarioType.GoldRun);
		new Level("level_fast_road", Level.LevelType.career, Level.ScenarioType.EscapeRun);

		#endregion

		#region Modes Endless
		/**
		 * Endless Mode
		 */

		new Level("level_fast_road", Level.LevelType.endless);			// Level 1
		new Level("level_night", Level.LevelType.endless);				// Level 2
		new Level("level_storm_drains", Level.LevelType.endless);		// Level 3

		#endregion
	}
}
