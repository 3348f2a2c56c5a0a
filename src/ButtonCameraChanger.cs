/*
 * On touch, switches the main menu to this button's camera. Camera id 11 also reloads achievement
 * progress and refreshes the bar when one is assigned, before the base OnTouch runs.
 */
using UnityEngine;

public class ButtonCameraChanger : MenuButtonSWRVE {
    public MenuCamera camera;
    private GameObject character;
    public AchievementsProgressBar progresBar;
    public override void OnTouch() {
        MainMenuControler.instance.ChangeMenuCamera(camera.id, false);
        if (camera.id == 11) {
            Achievements.ReLoadProgress();
            if (progresBar) {
                progresBar.UpdateProgressBar();
            }
        }
        base.OnTouch();
    }
}
