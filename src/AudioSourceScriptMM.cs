using UnityEngine;

/// <summary>
/// Menu-scene counterpart that only plays the button click. The AudioSource is fetched in Start.
/// </summary>
public class AudioSourceScriptMM : MonoBehaviour {
    
    public AudioClip ButtonClickAudio;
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
    public void playButtonClickAudio()
    {        
        audioSource.clip = ButtonClickAudio;
		audioSource.PlayOneShot(ButtonClickAudio, 1);     
    }
}
