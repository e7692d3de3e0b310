/*
 * Resets timeScale to 1 and plays the level-select animation for the page that holds the current
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LAnim : MonoBehaviour {

    public Animator Anim;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        // currentLevel is zero-based, so index 11 gives level 12 and plays L01, while index 12
        // gives level 13 and plays L02.
        int level = Base.instance.currentLevel+ 1;
        if (level >= 0 && level <= 12)
        {
            Anim.Play("L01");
        }

        if (level >= 13 && level <= 24)
        {
            Anim.Play("L02");
        }
    }

    public void Anim0115() {
        Anim.Play("L01");
    }

    public void Anim1530() {
        Anim.Play("L02");
    }

}
