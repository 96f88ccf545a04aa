/*
 * Plays clips from an inspector-filled array through the AudioSource on the same GameObject, which
 * is fetched once in Start; the constants are indices into that array.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public AudioClip[] sounds;    
    public static readonly int MENU_CLICK = 1;
    public static readonly int BUY_ITEM = 2;
    public static readonly int X2_CLICK_USE = 3;
    /// <summary>
    /// Left unset, so it holds 0 and plays the first clip.
    /// </summary>
    public static readonly int AVATAR_CLICK;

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
