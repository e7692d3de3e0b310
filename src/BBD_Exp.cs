/*
 * Plays the explosion clip at half volume when one is assigned and sound is on, and each frame
 * schedules the object's removal one second ahead.
 */
using UnityEngine;

public class BBD_Exp : MonoBehaviour
{

    AudioSource AudioSource;
    public AudioClip bulletExpClip;
    float destroyTime = 1.0f;

    void Start()
    {
        if (bulletExpClip)
        {
            AudioSource = GetComponent<AudioSource>();
            // A sound value of 1 means on; any other value keeps the effect silent.
            if (Base.instance.sound == 1)
            {
                AudioSource.PlayOneShot(bulletExpClip, 0.5f);
            }
        }
    }


    void Update()
    {
        Object.Destroy(this.gameObject, destroyTime);
    }



}
