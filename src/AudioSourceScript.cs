/*
 * Plays the game's sound effects and background music through the AudioSource on the same object,
 * which Start caches, so the public methods only work after Start has run. Effects use
 * PlayOneShot, while the music and collision sound replace the source's clip and use Play.
 */
using UnityEngine;

public class AudioSourceScript : MonoBehaviour {

    public AudioClip[] audio;
    public AudioClip ButtonClickAudio;
	public AudioClip gameoverAudio;
	public AudioClip gameoverFailAudio;
    public AudioClip hornAudio;
	public AudioClip CollisionSound;
	public AudioClip gamebgMusic;

    AudioSource audioSource;


    // Use this for initialization
    void Start ()
	{
        audioSource = GetComponent<AudioSource>();	
	}
	
	// Update is called once per frame
	void Update ()
	{
            	
	}

    /// <summary>
    /// Acts as a toggle: if the source is already playing, the call only stops it and no horn
    /// plays.
    /// </summary>
    public void playhorn()
    {
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }
        else
        {
            audioSource.clip = hornAudio;
            audioSource.PlayOneShot(hornAudio, 1);
        }
    }
   


    public void playButtonClickAudio()
    {        
        audioSource.clip = ButtonClickAudio;
		audioSource.PlayOneShot(ButtonClickAudio, 1);     
    }

	public void playgameoverAudio()
	{
		audioSource.clip = gameoverAudio;
		audioSource.PlayOneShot(gameoverAudio, 1);     
	}
	public void playgameFailAudio()
	{
		audioSource.clip = gameoverAudio;
		audioSource.PlayOneShot(gameoverFailAudio, 1);     
	}
	public void playgamebgMusicAudio()
	{
		audioSource.clip = gamebgMusic;
		audioSource.Play();
	} 
	public void playCollionSoundOnce()
	{
		audioSource.clip = CollisionSound;
		audioSource.Play();
	}
}
