/*
 * On touch, a coroutine hides the buy panel and the toHide objects, restores the car controller's
 * last valid parts, shows the toShow objects and requests a screenshot, then after one second
 * undoes these visibility changes.
 */
using System.Collections;
using UnityEngine;

public class ScreenButton : MenuButton {
    public GameObject[] toHide;
    public GameObject[] toShow;
    public Buy buyPanel;
    public string screenshotFilename = "someScreenshot.png";
    private void Start() {
    }
    private IEnumerator MakeScreen() {
        if (buyPanel != null) {
            buyPanel.OnHide();
        }
        foreach (var item in toHide) {
            item.SetActive(false);
            // With an empty toHide, this renderer is never disabled and appears in the shot.
            GetComponent<Renderer>().enabled = false;
        }
        MainMenu_CarControler.instance.lastValidCar();
        MainMenu_CarControler.instance.lastValidCarpaint();
        MainMenu_CarControler.instance.LastValidFrontSpoiler();
        MainMenu_CarControler.instance.LastValidRearSpoiler();
        MainMenu_CarControler.instance.lastValidRims();
        foreach (var item in toShow) {
            item.SetActive(true);
        }
        ScreenCapture.CaptureScreenshot(screenshotFilename);
        // Unity writes the capture at the end of the frame, so the scene holds this state for a
        // second first.
        yield return new WaitForSeconds(1);
        foreach (var item in toHide) {
            item.SetActive(true);
            GetComponent<Renderer>().enabled = true;
        }
        foreach (var item in toShow) {
            item.SetActive(false);
        }
    }
    public override void OnTouch() {
        StartCoroutine(MakeScreen());
    }
}
