/*
 * Plays an explosion sound once at start, only when a clip is assigned and Base.instance.sound is
 * 1. Update has the object destroyed after one second.
 */
using UnityEngine;

public class RBD_Exp : MonoBehaviour
{
    AudioSource AudioSource;
    public AudioClip rBulletExpClip;

    private float destroyTime = 1f;
    void Start()
    {
        if (rBulletExpClip)
        {
            AudioSource = GetComponent<AudioSource>();

            if (Base.instance.sound == 1)
            {
                AudioSource.PlayOneShot(rBulletExpClip, 0.5f);
            }
        }
    }
    void Update()
    {
        Destroy(gameObject, destroyTime);

    }
}
