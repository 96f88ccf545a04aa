/*
 * Plays clips chosen by index through one AudioSource, fetched in Start, so each Play call
 * replaces the clip currently assigned to it.
 */
using UnityEngine;

public class SoundsAsync : MonoBehaviour {

	public AudioClip[] sounds;
    public static readonly int COIN_PICK_UP = 1;
    public static readonly int DIAMOND_PICK_UP = 2;
    /// <summary>
    /// Defaults to 0, the array's first element.
    /// </summary>
    public static readonly int LEVEL_UP;

    private AudioSource source;

	void Start () {
        source = GetComponent<AudioSource>();
    }

    public void Play(int clip) {
        source.clip = sounds[clip];
        source.volume = 1f;
        source.Play();
    }

    public void Play(int clip, float volume)
    {
        source.clip = sounds[clip];
        source.volume = volume;
        source.Play();
    }

    public void Stop() {
        source.Stop();
    }

}
