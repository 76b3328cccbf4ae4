/*
 * Holds inspector-assigned audio clips and plays the button-click clip through this GameObject's
 * AudioSource.
 */
using UnityEngine;

public class AudioManagerMM : MonoBehaviour
{
    public AudioClip[] audio;
    public AudioClip ButtonClickAudio;
    public AudioClip gameoverAudio;
    public AudioClip gameoverFailAudio;
    public AudioClip hornAudio;
    public AudioClip CollisionSound;
    public AudioClip gamebgMusic;

    private AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        // This must run before playButtonClickAudio, which uses this reference.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {
    }

    public void playButtonClickAudio() {
        audioSource.clip = ButtonClickAudio;
        // PlayOneShot plays at full volume and layers over whatever the source is already playing.
        audioSource.PlayOneShot(ButtonClickAudio, 1f);
    }
}
