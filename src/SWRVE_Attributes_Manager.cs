/*
 * Sends the player's progress and resource totals to Swrve as user attributes. Both update methods
 * return at once until Update has seen the SDK report Initialised and set Inicialized to true, and
 * they also do nothing unless DebugManager.SWRVE_ON is set. Each builds a string dictionary and
 * passes it to a single UserUpdate call.
 */
using System.Collections.Generic;
using UnityEngine;

public class SWRVE_Attributes_Manager : SingletonBehaviour<SWRVE_Attributes_Manager>
{

    public bool Inicialized = false;

    public void UpdateUserAttributes()
    {
        if (!Inicialized)return;
        if (DebugManager.SWRVE_ON)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            Level curLvl = LevelsManager.currentLevel;
            LevelStatistic stat = curLvl.levelStatistic;
            // Keys are prefixed with the current level's name, so a level named L1 yields
            // L1_attempts, L1_first_time and so on.
            attributes.Add(curLvl.name + "_attempts", stat.Attempts.ToString());
            attributes.Add(curLvl.name + "_first_time", stat.FirstTime.ToString());
            attributes.Add(curLvl.name + "_longest_time", stat.LongestTime.ToString());
            attributes.Add(curLvl.name + "_top_speed", stat.TopSpeed.ToString());
            attributes.Add(curLvl.name + "_top_score", stat.TopScore.ToString());
            attributes.Add(curLvl.name + "_top_star", stat.TopStar.ToString());      
            attributes.Add(curLvl.name + "_cash_erned_first_time", stat.FirstTimeCashEarned.ToString());
            attributes.Add(curLvl.name + "_top_cash_erned", stat.TopCashErned.ToString());

            attributes.Add("career_Level", LevelsManager.ModeStat.Career.TopReachedLevel.ToString());
            attributes.Add("endless_Level", LevelsManager.ModeStat.Endless.TopReachedLevel.ToString());

            // Adds one key per car; Dictionary.Add throws if two cars give the same prefabId
            // string, since the key would repeat.
            foreach (var car in CarPrefabsContainer.instance)
            {
                attributes.Add("have a car " + car.prefabId.ToString(), car.possesion.ToString());
            }

            SwrveComponent.Instance.SDK.UserUpdate(attributes);
        }
    }
    public void UpdateUserCurrencies()
    {
        if (!Inicialized) return;
        if (DebugManager.SWRVE_ON)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.Add("gold", GameSettings.Cash.ToString());
            attributes.Add("nitro", GameSettings.nitro.ToString());
            attributes.Add("shield", GameSettings.shield.ToString());
            attributes.Add("health", GameSettings.health.ToString());
            attributes.Add("fuel", GameSettings.gas.ToString());

            SwrveComponent.Instance.SDK.UserUpdate(attributes);
        }
    }

    void Update()
    {
        // Polls every frame until the SDK is ready, then stops checking; the flag is never reset
        // here.
        if (!Inicialized)
        {
            if (SwrveComponent.Instance.SDK.Initialised)
            {
                Inicialized = true;
            }
        }
    }
}
