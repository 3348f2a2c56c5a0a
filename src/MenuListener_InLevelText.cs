/*
 * Shows one game value in a TextMesh, chosen by type. Awake maps the type to the id that
 * Menu_Event_Listener compares with dispatcher update ids: health types 1, nitro 3, save-me keys
 * 5, score 6, cash 7 and shield 8. OnUpdate writes the value, formats numbers with "F0" and adds a
 * label for the ON_HIDE_HUD variants. For the menu nitro and shield types it also switches between
 * the max and available marker objects.
 */
using UnityEngine;

public class MenuListener_InLevelText : Menu_Event_Listener {
    TextMesh textMesh;
    public GameObject max;
    public GameObject available;

    public MenuListener_InLevelTextType type;
    // Use this for initialization
    void Awake()
    {
        textMesh = GetComponent<TextMesh>();

        // Unity runs Awake before OnEnable, so id is already set when the base class subscribes
        // and calls OnUpdate for the first time.
        switch (type)
        {
            case MenuListener_InLevelTextType.HEALTH_LONG_TEXT:
            case MenuListener_InLevelTextType.HEALTH_SHORT_TEXT:
            case MenuListener_InLevelTextType.HEALTH_SHORT_TEXT_IN_MENU:
            case MenuListener_InLevelTextType.ON_HIDE_HUD_HP:
                id = 1;
                break;
            case MenuListener_InLevelTextType.BOOST_SHORT_TEXT:
            case MenuListener_InLevelTextType.TOTAL_BOOST_SHORT_TEXT:
            case MenuListener_InLevelTextType.BOOST_SHORT_TEXT_IN_MENU:
            case MenuListener_InLevelTextType.ON_HIDE_HUD_NITRO:
                id = 3;
                break;
            case MenuListener_InLevelTextType.SCORE_SHORT_TEXT:
            case MenuListener_InLevelTextType.ON_HIDE_HUD_SCORE:
                id =6;
                break;
            case MenuListener_InLevelTextType.TOTAL_SCORE_TEXT:
            case MenuListener_InLevelTextType.ON_HIDE_HUD_TOTAL_SCORE:
                id = 7;
                break;
            case MenuListener_InLevelTextType.SAVEME_SHORT_TEXT:
            case MenuListener_InLevelTextType.SAVEME_LONG_TEXT:
                id = 5;
                break;
            case MenuListener_InLevelTextType.SHIELD_SHORT_TEXT:
                id = 8;
                break;
        }
    }

    /// <summary>
    /// Override this instead of Update method
    /// </summary>
    public override void OnUpdate()
    {
        textMesh = GetComponent<TextMesh>();

        switch (type)
        {
            case MenuListener_InLevelTextType.HEALTH_LONG_TEXT:
                // For example, health 3 shows "you have 3x".
                textMesh.text = "you have " + GameSettings.health + "x";
                break;
            case MenuListener_InLevelTextType.HEALTH_SHORT_TEXT:
                textMesh.text = GameSettings.health.ToString();
                break;
            case MenuListener_InLevelTextType.ON_HIDE_HUD_HP:
                textMesh.text = "HP: " + GameSettings.health.ToString();
                break;
            case MenuListener_InLevelTextType.SCORE_SHORT_TEXT:
                // "F0" prints no decimal places, so the score appears as a whole number.
                textMesh.text = PlayerManager.Score.value.ToString("F0");
                break;
            case MenuListener_InLevelTextType.ON_HIDE_HUD_SCORE:
                textMesh.text = "SCORE: " + PlayerManager.Score.value.ToString("F0");
                break;
            case MenuListener_InLevelTextType.HEALTH_SHORT_TEXT_IN_MENU:
                textMesh.text = GameSettings.health.ToString("F0");
                break;
            case MenuListener_InLevelTextType.BOOST_SHORT_TEXT:
                // The HUD nitro texts read the player's live nitro, while the _IN_MENU and TOTAL
                // variants read the stored GameSettings.nitro.
                textMesh.text = SingletonBehaviour<PlayerManager>.instance.Nitro.getNitro().ToString("F0");
                break;
            case MenuListener_InLevelTextType.ON_HIDE_HUD_NITRO:
                textMesh.text = "NITRO: " + SingletonBehaviour<PlayerManager>.instance.Nitro.getNitro().ToString("F0");
                break;
            case MenuListener_InLevelTextType.BOOST_SHORT_TEXT_IN_MENU:
                textMesh.text = GameSettings.nitro.ToString("F0");
                // The marker switch runs only when both max and available are assigned; otherwise
                // only the number is shown.
                if (max && available)
                {
                    // The max marker shows only when the stored nitro equals
                    // abilities[1].currentVal(); any other value shows available.
                    if (GameSettings.nitro == GameSettings.abilities[1].currentVal() )
                    {
                        max.SetActive(true);
                        available.SetActive(false);
                    }
                    else
                    {
                        available.SetActive(true);
                        max.SetActive(false);
                    }

                }
                break;
            case MenuListener_InLevelTextType.TOTAL_BOOST_SHORT_TEXT:
                textMesh.text = GameSettings.nitro.ToString("F0");
                break;
            case MenuListener_InLevelTextType.TOTAL_SCORE_TEXT:
                textMesh.text = GameSettings.Cash.ToString("F0");
                // Logs the cash value every time this text refreshes.
                Debug.Log("Score =" + GameSettings.Cash);
                break;
            case MenuListener_InLevelTextType.ON_HIDE_HUD_TOTAL_SCORE:
                textMesh.text = "CASH: " + GameSettings.Cash.ToString("F0");
                break;
            case MenuListener_InLevelTextType.SAVEME_SHORT_TEXT:
                // Save-me counts come from Keys.Count().
                textMesh.text = Keys.Count().ToString("F0");
                break;
            case MenuListener_InLevelTextType.SAVEME_LONG_TEXT:
                textMesh.text = "you have: " + Keys.Count().ToString("F0") + "x";
                break;
            case MenuListener_InLevelTextType.SHIELD_SHORT_TEXT:
				textMesh.text = GameSettings.shield.ToString("F0");
				if (max && available)
				{
					// Unlike nitro, the shield compares against the literal 5 and not against an
					// ability value.
					if (GameSettings.shield == 5 )
					{
						max.SetActive(true);
						available.SetActive(false);
					}
					else
					{
						available.SetActive(true);
						max.SetActive(false);
					}
					
				}
				break;
        }
    }
}
