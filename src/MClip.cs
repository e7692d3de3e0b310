/*
 * Plays the intro clip once the scene starts, but only when Base.sound is 1, the value meaning
 * sound on.
 */
using UnityEngine;

public class MClip : MonoBehaviour {
    AudioSource AudioSource;
    public AudioClip introClip;
    // Use this for initialization
    void Start () {
        AudioSource = GetComponent<AudioSource>();
        AudioSource.clip = introClip;
        if (Base.instance.sound == 1)
        {
            AudioSource.Play();
        }
    }
	
    
}
