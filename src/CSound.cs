/*
 * Plays the intro clip when sound is on and lets one button toggle sound, swapping its sprite and
 * saving the choice to Base.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CSound : MonoBehaviour {

    public Sprite SOpen;
    public Sprite SClose;
    public Button Sound;
    AudioSource AudioSource;
    public AudioClip introClip;
    /// <summary>
    /// A press counter whose parity picks the action: even turns sound off and odd turns it on.
    /// Start sets it to 1 when sound is off, so on either path the first press flips the current
    /// state.
    /// </summary>
    int soundCount;

    void Start()
    {

        AudioSource = GetComponent<AudioSource>();
        AudioSource.clip = introClip;
        if (Base.instance.sound == 1)
        {
            AudioSource.Play();
            Sound.image.sprite = SOpen;

        }
        else
        {
            Sound.image.sprite = SClose;
            soundCount = 1;
        }

    }


    public void SoundBtn() {

        if (soundCount % 2 == 0)
        {
            Sound.image.sprite = SClose;
            // A value of 2 marks sound off; the audio scripts play only when the value is 1.
            Base.instance.sound = 2;
            AudioSource.Stop();

        }
        else {
            Sound.image.sprite = SOpen;
            Base.instance.sound = 1;
            AudioSource.Play();

        }

        Base.instance.Save();
        soundCount++;

        }

    

}
