/*
 * Level-menu buttons that move to the Game or Start scene. Escape opens a rate panel, which can
 * open the store page or lead to an exit panel that quits the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LMenu : MonoBehaviour
{

    public void StartGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void StartMenu()
    {
        SceneManager.LoadScene("Start");
    }

    public GameObject P_Rate;
    public GameObject P_Exit;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            P_Rate.SetActive(true);
        }
    }

    public void RateOK() {
        // Only opens the store page; unlike the in-game version, it neither closes the panel nor
        // records a rating.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robokid");
    }

    public void P_ExitOpen() {
        P_Rate.SetActive(false);
        P_Exit.SetActive(true);
    }

    public void P_ExitClose() {
        P_Exit.SetActive(false);
    }

    public void P_ExitYes() {
        Application.Quit();
    }
}
