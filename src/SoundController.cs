/*
 * Plays one-shot interface and game sounds through the first entry of audioSources, and exposes
 * the instance whose Start ran last through the static Static field.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip BtnSound;
	public AudioClip BackSound;
	public AudioClip EngineSound;
	public AudioClip LevComptSound;
	public AudioClip HornSound;
	public AudioClip CheckPointSound;
    
    public static SoundController Static;
	void Start()
	{
        Static = this;
	}

    void Update()
    {

    }

    public void PlayButtonClickSound()
    {
        audioSources[0].Stop();
        PlayClip(BtnSound);      
    }
    public void playBackSound()
    {
        audioSources[0].Stop();
        PlayClip(BackSound);  
    }

	public AudioSource[] audioSources;

    public void playOnCheckPointSound()
	{
		PlayClip(CheckPointSound);
	}

	public void PlayStartEngineSound()
	{
		PlayClip(EngineSound);
	}
    public void PlayLevlComptSound()
    {
		PlayClip(LevComptSound);
    }
	public void PlayHornSound()
	{
		PlayClip(HornSound);
	}
	public void PlayStarsSound()
	{
		PlayClip(BtnSound);
	}

	/// <summary>
	/// Plays only while the AudioListener is not paused and the saved VSound value is 0, which is
	/// also what GetInt returns when the key was never set.
	/// </summary>
	void PlayClip(AudioClip clip)
	{
		if (!AudioListener.pause)
		{		
		if (PlayerPrefs.GetInt("VSound") == 0)
		{
            // If the source is already playing, it is stopped before the new clip starts.
            if (audioSources[0].isPlaying)
            {
                audioSources[0].Stop();
				audioSources[0].PlayOneShot(clip);
            }
            else
            {
				audioSources[0].PlayOneShot(clip);
			}

		}
	}
}

}
