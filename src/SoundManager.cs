/*
 * Plays a clip once through the shared audio source. Awake publishes the instance so callers reach
 * it as manager.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager manager;
    public AudioSource source;
    public AudioClip transport;
    public AudioClip truck;
    public AudioClip page;
    public AudioClip clic;

    void Awake()
    {
        manager = this;
    }

    public void playSound(AudioClip clip)
    {
        source.PlayOneShot(clip);
    }
}
