/*
 * Keeps the attached AudioSource looping while the sound flag is 1 and stops it at 0, rechecking
 * PlayerPrefs every frame.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    int currentStatus;

	// Use this for initialization
	void Start () 
    {
        currentStatus = PlayerPrefs.GetInt("sound");
        if (currentStatus == 1)
        {
            audio.Play();
            audio.loop = true;
        }
        if (currentStatus == 0)
        {
            audio.Stop();
            audio.loop = false;
        }
	}
	
    void Update()
    {
        currentStatus = PlayerPrefs.GetInt("sound");
        // Play is called only when nothing is playing, so it is not restarted each frame. Flag
        // values other than 0 or 1 leave playback as it is.
        if (currentStatus == 1 && !audio.isPlaying)
        {
            PlaySound();
        }
        if (currentStatus == 0)
        {
            StopSound();
        }
    }


    public void PlaySound ()
    {
        audio.Play();
        audio.loop = true;
       
    }

    public void StopSound()
    {
        audio.Stop();
        audio.loop = false;
    }
}
