/*
 * Drives the in-game panels for pause, death, finish, rating and exit. Pause freezes play by
 * setting timeScale to 0, and each way out of pause sets it back to 1, because timeScale carries
 * over into the next loaded scene. The rate button follows Base.rate every frame, shown for 1 and
 * hidden for 2. Escape opens the rate panel, and closing that panel opens the exit panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GMenu : MonoBehaviour {

    public GameObject P_Pause;
    public GameObject P_Exit;
    public GameObject P_Rate;
    public GameObject P_RateGameIN;
    public GameObject RateButton;

    void Start()
    {
        if (Base.instance.rate == 1)
        {
            RateButton.SetActive(true);
        }
        else if (Base.instance.rate == 2)
        {
            RateButton.SetActive(false);
        }
    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            P_Rate.SetActive(true);
        }

        if (Base.instance.rate == 1)
        {
            RateButton.SetActive(true);
        }
        else if (Base.instance.rate == 2)
        {
            RateButton.SetActive(false);
        }
    }

    //Rate Panel
    public void RateOK() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robokid");
        P_RateGameIN.SetActive(false);
        P_Rate.SetActive(false);
        // Rate 2 hides the rate button from then on, and the save keeps that across launches.
        Base.instance.rate = 2;
        Base.instance.Save();
    }

    public void RateOpenGameIN() {
        P_RateGameIN.SetActive(true);
    }

    public void RateCloseGameIN() {
        P_RateGameIN.SetActive(false);
    }

    public void RateClose() {
        P_Rate.SetActive(false);
        P_Exit.SetActive(true);
    }

    // Exit Panel
    public void ExitOK() {
        Application.Quit();
    }

    public void ExitNO() {
        P_Exit.SetActive(false);
    }

   
   

    public void LevelMenu() {

        SceneManager.LoadScene("Level");
    }

    
    //Die Panel
    public void DieReplay() {
        

        SceneManager.LoadScene("Game");
    
        // LoadScene switches scenes only after the current frame, so this line still runs. The
        // count is not saved here, and Level.Start resets it to 0.
        Base.instance.dieCount++;

    }

    //Pause Panel
    public void PauseReplay() {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Game");

    }

    public void ClosePausePanel() {
        Time.timeScale = 1f;
        P_Pause.SetActive(false);
    }

    public void OpenPausePanel() {
        Time.timeScale = 0f;
        P_Pause.SetActive(true);
    }

    //Finish Panel
    public void FinishReplay() {
        // With finishLvl false, currentLevel steps back one before saving, so the Game scene
        // reloads at an index one lower than now; for example, 5 becomes 4.
        if (!Base.instance.finishLvl)
        {
            Base.instance.currentLevel--;

        }

        Base.instance.Save();
        SceneManager.LoadScene("Game");

    }
    
    /// <summary>
    /// Reloads Game at the stored currentLevel without changing it.
    /// </summary>
    public void FinishNext()
    {
        SceneManager.LoadScene("Game");

    }


}
