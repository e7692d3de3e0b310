/*
 * Builds the level-select screen from Base progress and turns a button press into a level index.
 * Start zeroes the death count, saves, then unlocks buttons from the levels flags and sets star
 * sprites from gstar. LoadLevel reads the name of the pressed button, stores the matching
 * zero-based index in Base.currentLevel, saves, and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Level : MonoBehaviour
{

    /// <summary>
    /// Points to the same array as Base.instance.gstar rather than a copy, so writing to it would
    /// change Base too.
    /// </summary>
    int[] stars;
    bool[] levels;
    public Button[] levelButtons;
    public GameObject[] levelName; 
    public Image[] lockIcons;
    public Image[] starLock;
    public Sprite star_1;
    public Sprite star_2;
    public Sprite star_3;
   

	void Start()
	{
        Base.instance.dieCount = 0;
        Base.instance.Save();
        InitializeLevelMenu();
	}

	void InitializeLevelMenu()
	{
		levels = Base.instance.levels;
		// Starts at 1, so flag i unlocks button i-1 and levels[0] is never read. With 24 flags
		// this covers 23 buttons, and levelButtons, lockIcons and levelName each need at least 23
		// entries.
		for (int i = 1; i < levels.Length; i++) {
			if (levels [i]) {
				lockIcons [i - 1].gameObject.SetActive (false);
                levelName[i-1].SetActive(true);
			} else {
				// A locked button is only disabled; its lock icon and name stay as the scene set
				// them.
				levelButtons [i - 1].enabled = false;
			}
		}

        stars = Base.instance.gstar;
		// Each star count picks a sprite for the matching slot, and 0 or any value outside 1 to 3
		// leaves the sprite untouched. starLock needs as many entries as gstar, which is 24.
		for (int i = 0; i < stars.Length; i++) {
			switch (stars [i]) {
                case 1:
                    starLock[i].sprite = star_1;
                    break;
                case 2:
                    starLock[i].sprite = star_2;
                    break;
                case 3:
                    starLock[i].sprite = star_3;
                    break;
                default:
				break;
			}
		}
	}
    

	public void LoadLevel()
	{
		// The pressed button must be the selected object, and its name must be LBtnN with N from 1
		// to 24.
		string lvlName = EventSystem.current.currentSelectedGameObject.name;

		// LBtnN maps to index N-1, so LBtn7 sets 6. An unknown name keeps the previous
		// currentLevel, which is still saved and loaded.
		switch (lvlName) {
		case "LBtn1":
				Base.instance.currentLevel = 0;
				break;

            case "LBtn2":
                Base.instance.currentLevel = 1;
                break;

            case "LBtn3":
                Base.instance.currentLevel = 2;
                break;

            case "LBtn4":
                Base.instance.currentLevel = 3;
                break;

            case "LBtn5":
                Base.instance.currentLevel = 4;
                break;

            case "LBtn6":
                Base.instance.currentLevel = 5;
                break;

            case "LBtn7":
                Base.instance.currentLevel = 6;
                break;

            case "LBtn8":
                Base.instance.currentLevel = 7;
                break;

            case "LBtn9":
                Base.instance.currentLevel = 8;
                break;

            case "LBtn10":
                Base.instance.currentLevel = 9;
                break;

            case "LBtn11":
                Base.instance.currentLevel = 10;
                break;

            case "LBtn12":
                Base.instance.currentLevel = 11;
                break;

            case "LBtn13":
                Base.instance.currentLevel = 12;
                break;

            case "LBtn14":
                Base.instance.currentLevel = 13;
                break;

            case "LBtn15":
                Base.instance.currentLevel = 14;
                break;

            case "LBtn16":
                Base.instance.currentLevel = 15;
                break;

            case "LBtn17":
                Base.instance.currentLevel = 16;
                break;

            case "LBtn18":
                Base.instance.currentLevel = 17;
                break;

            case "LBtn19":
                Base.instance.currentLevel = 18;
                break;

            case "LBtn20":
                Base.instance.currentLevel = 19;
                break;

            case "LBtn21":
                Base.instance.currentLevel = 20;
                break;

            case "LBtn22":
                Base.instance.currentLevel = 21;
                break;

            case "LBtn23":
                Base.instance.currentLevel = 22;
                break;

            case "LBtn24":
                Base.instance.currentLevel = 23;
                break;


        }
        Base.instance.Save();
        SceneManager.LoadScene("Game");


    }
}
