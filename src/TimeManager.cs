/*
 * Pause goes through GuiManager: at time scale 0, Switch resumes gameplay, otherwise it calls
 * FastPause and then opens the pause menu; TurnOff calls only FastUnPause and opens no menu.
 */
using UnityEngine;

public static class TimeManager
{
    /// <summary>
    /// The game is paused while Time.timeScale is 0.
    /// </summary>
    public static class Pause
    {
        public static void Switch()
        {
            if (Time.timeScale == 0f)
            {
                SingletonBehaviour<GuiManager>.instance.ContinueGameplay();
            }
            else
            {
                GuiManager.FastPause();
                SingletonBehaviour<GuiManager>.instance.PauseMenu();
            }
        }

        public static void TurnOff()
        {
            GuiManager.FastUnPause();
        }
    }
}
