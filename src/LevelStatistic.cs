/*
 * Reads and writes one level's statistics in PlayerPrefs under the level's name plus a suffix, so
 * every instance for the same level sees the same values. `Attempts` and the first-time values
 * overwrite what is stored. The Top and Longest setters store a value only when it exceeds the
 * saved one.
 */
using UnityEngine;

public class LevelStatistic
{
	private Level level;

	public LevelStatistic(Level level)
	{
		this.level = level;
	}

	public int Attempts
	{
		get { return PlayerPrefs.GetInt(level.name + "attempts", 0); }
		set { PlayerPrefs.SetInt(level.name + "attempts", value); }
	}

	public bool IsFirstTime
	{
		// Exactly one recorded attempt counts as the first time.
		get { return Attempts == 1; }
	}

	public float FirstTime
	{
		// Defaults to 1 when unset, while every other value here defaults to 0.
		get { return PlayerPrefs.GetFloat(level.name + "_firstTime", 1f); }
		set { PlayerPrefs.SetFloat(level.name + "_firstTime", value); }
	}

	public int TopScore
	{
		get { return PlayerPrefs.GetInt(level.name + "_topScore", 0); }
		set
		{
			// Example: with 500 stored, setting 300 keeps 500, and setting 800 stores 800.
			if (TopScore < value)
			{
				PlayerPrefs.SetInt(level.name + "_topScore", value);
			}
		}
	}

	public int FirstTimeCashEarned
	{
		get { return PlayerPrefs.GetInt(level.name + "_firstCashEarned", 0); }
		set { PlayerPrefs.SetInt(level.name + "_firstCashEarned", value); }
	}

	public int TopCashErned
	{
		get { return PlayerPrefs.GetInt(level.name + "_topCashErned", 0); }
		set
		{
			if (TopCashErned < value)
			{
				PlayerPrefs.SetInt(level.name + "_topCashErned", value);
			}
		}
	}

	public float TopSpeed
	{
		get { return PlayerPrefs.GetFloat(level.name + "_topSpeed", 0f); }
		set
		{
			if (TopSpeed < value)
			{
				PlayerPrefs.SetFloat(level.name + "_topSpeed", value);
			}
		}
	}

	public int TopStar
	{
		get { return PlayerPrefs.GetInt(level.name + "_topStar", 0); }
		set
		{
			if (TopStar < value)
			{
				PlayerPrefs.SetInt(level.name + "_topStar", value);
			}
		}
	}

	public float LongestTime
	{
		get { return PlayerPrefs.GetFloat(level.name + "_longestTime", 0f); }
		set
		{
			if (LongestTime < value)
			{
				PlayerPrefs.SetFloat(level.name + "_longestTime", value);
			}
		}
	}
}
