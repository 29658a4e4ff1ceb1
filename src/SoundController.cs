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
        swithAudioSources(BtnSound);      
    }
    public void playBackSound()
    {
        audioSources[0].Stop();
        swithAudioSources(BackSound);  
    }

	public AudioSource[] audioSources;

    public void playOnCheckPointSound()
	{
		swithAudioSources(CheckPointSound);
	}

	public void PlayStartEngineSound()
	{
		swithAudioSources(EngineSound);
	}
    public void PlayLevlComptSound()
    {
		swithAudioSources(LevComptSound);
    }
	public void PlayHornSound()
	{
		swithAudioSources(HornSound);
	}
	public void PlayStarsSound()
	{
		swithAudioSources(BtnSound);
	}

	void swithAudioSources(AudioClip clip)
	{
		if (!AudioListener.pause)
		{		
		if (PlayerPrefs.GetInt("VSound") == 0)
		{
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
