/*
 * Mission picker that shows one splash object and one title per index, and writes the selection
 * into LevelsManager as a Career level. It resets to the first mission each time it is enabled.
 * The arrow buttons call OnNextLeft or OnNextRight, and ShowMenu hides whichever arrow would step
 * below mission 0 or past mission 2. The static instance points at the panel that woke most
 * recently.
 */
using UnityEngine;

public class MissionPanel : MonoBehaviour {
    public int currentMission = 0;

    public TextMesh MissonName;
    public TextMesh MissonLabel;
    public GameObject[] MissionSplash;

    public MissionChooseNext NextLeft;
    public MissionChooseNext NextRight;

    static MissionPanel _instance;
    public static MissionPanel instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // NextLeft and NextRight must be assigned in the inspector, or wiring them here throws.
        _instance = this;
        NextLeft.mpParent = this;
        NextRight.mpParent = this;
    }

    void OnEnable()
    {
        currentMission = 0;
        ShowMenu();
    }

    public void OnNextRight()
    {
        currentMission++;
        ShowMenu();
    }
    public void OnNextLeft()
    {
        currentMission--;
        ShowMenu();
    }

    void ShowMenu()
    {
        // Activates only the splash at currentMission, so MissionSplash needs at least
        // currentMission+1 entries.
        foreach(GameObject g in MissionSplash)
        {
            if(g == MissionSplash[currentMission])
            {
                g.SetActive(true);
            }
            else
            {
                g.SetActive(false);
            }
        }

        LevelsManager.CurrentMode = LevelMode.Career;
        // LevelsManager is updated on every step, so the mission last shown is the one selected.
        LevelsManager.currentCareerLevelId = currentMission;

        switch (currentMission)
        {
            case 0:
            // Indexes other than 1 and 2 fall back to mission 1's texts and arrows.
            default:
                MissonLabel.text = "MISSION 1:";
                MissonName.text = "Outrun The Cops!";

                NextLeft.gameObject.SetActive(false);
                NextRight.gameObject.SetActive(true);
                break;
            case 1:
                MissonLabel.text = "MISSION 2:";
                MissonName.text = "Hijack the Truck Full Of Gold";

                NextLeft.gameObject.SetActive(true);
                NextRight.gameObject.SetActive(true);
                break;
            case 2:
                MissonLabel.text = "MISSION 3:";
                MissonName.text = "Get Away With The Gold";

                NextLeft.gameObject.SetActive(true);
                NextRight.gameObject.SetActive(false);
                break;
        }
    }
}
