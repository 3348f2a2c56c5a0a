/*
 * A touchable menu button whose serialized type picks one gameplay-flow action: resume play,
 * toggle pause, save and leave the level, or restart it. After Continue, Pause, Exit or Restart,
 * it shows an AdMob interstitial if one is loaded, or otherwise a Unity Ads ad if one is ready.
 * After showing an interstitial it requests the next one, so a later touch can find it ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using admob;

public class GameplayFlowButton : MenuButtonSWRVE
{
	public enum GameplayFlowButtonType
	{
        ContinueGameplay,
        Pause,
        Exit,
        Restart,
        ExitHard,
		ContinueGameplay_OrBack
	}
	public GameplayFlowButtonType type;
    /// <summary>
    /// Exit buttons get their "Exit" label back each time they are enabled, which undoes the
    /// "Loading" text set on touch; other types keep their text.
    /// </summary>
    void OnEnable()
    {
        switch (type)
        {
            case GameplayFlowButtonType.Exit:
                GetComponent<TextMesh>().text = "Exit";
                break;
            default:
                break;
        }
    }
    public override void OnTouch()
    {
        // The base handler runs before the selected action.
        base.OnTouch ();
        switch (type)
        {
            case GameplayFlowButtonType.ContinueGameplay:
				SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
				// AdMob is preferred and Unity Ads is only the fallback, so at most one ad is
				// shown per touch.
				if (Admob.Instance ().isInterstitialReady ())
            	{
                	Admob.Instance ().showInterstitial ();
					Admob.Instance ().loadInterstitial ();
            	}else if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				}
                break;
            case GameplayFlowButtonType.Pause:
                TimeManager.Pause.Switch();
			if (Admob.Instance ().isInterstitialReady ())
            {
                Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();
            }else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
                break;
            case GameplayFlowButtonType.Exit:
				GetComponent<TextMesh> ().text = "Loading";
				// Pause is cleared before leaving so the next scene does not start paused.
				TimeManager.Pause.TurnOff ();

				// Progress is saved before either branch can load another scene.
				SingletonBehaviour<PlayerManager>.instance.Save ();
				// A missing "isRatedGame" key reads as 0, so such players go to ShowRateMe, which
				// itself decides between the rate window and loading the main menu.
				int rate_me_premiere = PlayerPrefs.GetInt ("isRatedGame", 0);
				if (rate_me_premiere == 0) {
					SingletonBehaviour<GuiManager>.instance.ShowRateMe ();
				} else {
					Application.LoadLevel (LevelsManager.MainMenuName);
				}
			if (Admob.Instance ().isInterstitialReady ())
            {
              Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();
            }else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
                break;
	        // Restart runs the current level again, which reloads its scene and counts a replay;
	        // ExitHard and ContinueGameplay_OrBack do nothing beyond base.OnTouch.
	        case GameplayFlowButtonType.Restart:
				TimeManager.Pause.TurnOff ();
				LevelsManager.currentLevel.Run ();
				if (Admob.Instance ().isInterstitialReady ())
            {
              Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();
            }else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
                break;
		default:
			break;
        }
    }
}
