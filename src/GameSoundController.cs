/*
 * Publishes itself in share at Awake and plays the button and start clips as one-shots on the
 * AudioSource its object holds by then.
 */
using UnityEngine;

public class GameSoundController : MonoBehaviour {

    public static GameSoundController share;

    public AudioClip buttonClip, startClip;

    private AudioSource _audioSource;

    void Awake()
    {
        share = this;
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlayButton()
    {
        _audioSource.PlayOneShot(buttonClip);
    }

    public void PlayStart()
    {
        _audioSource.PlayOneShot(startClip);
    }
}
