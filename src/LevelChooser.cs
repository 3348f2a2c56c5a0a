/*
 * Endless-level selection buttons: choosing one may show an ad, switches to endless mode, records
 * the level id, passes its unlock state to the lockers and broadcasts the id. Every live button
 * hears that broadcast and toggles its frame.
 */
using UnityEngine;

public class LevelChooser : MenuButton
{
    public int id;
    public bool negativ;
    public static System.Action<int> levelChooserListener;
    public GameObject frame;

    public bool locked
    {
        get { return false; }
    }

    /// <summary>
    /// With negativ false, only the matching button shows its frame; choosing 2 lights button 2 and
    /// hides 0 and 1.
    /// </summary>
    private void OnEvent(int id)
    {
        if (this.id == id) {
            frame.SetActive(!negativ);
        }
        else {
            frame.SetActive(negativ);
        }
    }

    void Awake()
    {
        // Subscribing in Awake lets the chosen button's Start broadcast reach all buttons.
        levelChooserListener += OnEvent;
    }

    void Start()
    {
        // Only the chosen level's button restores the choice on load, once and with no ad.
        if (id == LevelsManager.currentEndlessLevelId)
            LevelChoose(id, false);
    }

    void OnDestroy()
    {
        levelChooserListener -= OnEvent;
    }

    public override void OnTouch()
    {
        LevelChoose(id);
    }

    public static void LevelChoose(int id, bool showAd = true)
    {
        // The AdMob interstitial takes priority and is reloaded right after showing.
        if (showAd && admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }
        else if (showAd && UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }

        LevelsManager.CurrentMode = LevelMode.Endless;
        if (id == 0)
        {
            LockerLevel.lockers.Invoke(id, true);
            LevelsManager.currentEndlessLevelId = id;
        }
        else 
        {
            // A level is unlocked by enough best-score stars or prior accessibility; level 1 needs
            // at least 3 stars, level 2 at least 5, level 0 none.
            bool stars = false;

            int BestScoreStars = GameSettings.Stars_BestScore;
            switch (id)
            {
                case 1:
                    stars = BestScoreStars > 2;
                    break;
                case 2:
                    stars = BestScoreStars > 4;
                    break;
            }

            if ((stars==false)&&(LevelsManager.Levels_Endless[id].GetLevel_accesible() == false))
            {
                // The id is stored in both branches; only the flag passed to the lockers differs.
                LevelsManager.currentEndlessLevelId = id;
                LockerLevel.lockers.Invoke(id, false);
            }
            else
            {
                LevelsManager.currentEndlessLevelId = id;
                LockerLevel.lockers.Invoke(id, true);
            }
        }
        levelChooserListener.Invoke(id);
    }
}
