/*
 * Start-menu panels and links. While Base.confirm is 1, a confirm panel appears on start.
 * Accepting it opens the store page, sets confirm to 2 and saves, so it stops appearing on later
 * launches, while closing it leaves the value unchanged. Escape opens the rate panel, which leads
 * to the exit panel, and other buttons open the P_Csoon panel, the level menu or a second store
 * page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SMenu : MonoBehaviour {

    public GameObject P_Exit;
    public GameObject P_Csoon;
    public GameObject P_Confirm;
    public GameObject P_Rate;

    void Start()
    {
        if (Base.instance.confirm == 1)
        {
            P_Confirm.SetActive(true);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            P_Rate.SetActive(true);
        }
    }
    public void RateOK() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robokid");
    }
    public void P_RateOpen()
    {
        
        P_Rate.SetActive(true);
        
    }
    public void P_ExitOpen()
    {
        P_Rate.SetActive(false);
        P_Exit.SetActive(true);
    }

    public void P_ExitClose() 
    {
        P_Exit.SetActive(false);
    }

    public void P_ExitYes() {
        Application.Quit();
    }
    public void GoLevelMenu()
    {
        SceneManager.LoadScene("Level");
    }

    public void OpenRate()
    {

        // Opens a different store page from the one the other rate buttons use.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.adventure");
    }


    public void P_CsoonOpen()
    {



        P_Csoon.SetActive(true);

    }
    public void P_CsoonClose()
    {
        P_Csoon.SetActive(false);
    }

    public void P_ConfirmClose() {

        P_Confirm.SetActive(false);

    }

    public void P_ConfirmOK() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.robokid");
        Base.instance.confirm = 2;
        Base.instance.Save();
        P_Confirm.SetActive(false);
    }

}
