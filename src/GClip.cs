/*
 * Picks one of three game music clips at random when the scene starts and plays it only if sound
 * is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GClip : MonoBehaviour
{
    AudioSource AudioSource;

    public AudioClip gameClip01;
    public AudioClip gameClip02;
    public AudioClip gameClip03;
    


    void Start()
    {
        AudioSource = GetComponent<AudioSource>();

        // The integer form of Random.Range excludes its upper bound, so range is 1, 2 or 3, and
        // each value maps to one clip below.
        int range = Random.Range(1, 4);
        if (range == 4)
        {
        }
        else
        {
            switch (range)
            {
                case 1:
                    AudioSource.clip = gameClip01;
                    break;
                case 2:
                    AudioSource.clip = gameClip02;
                    break;
                case 3:
                    AudioSource.clip = gameClip03;
                    break;
            }


            if (Base.instance.sound == 1)
            {
                AudioSource.Play();
            }
        }
    }

    void Update () {
           
    }
}
