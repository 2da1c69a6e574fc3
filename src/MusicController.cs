/*
 * Wraps the object's AudioSource behind a static Instance set in Awake. Playing a name loads
 * Sounds/name through Resources, sets looping and restarts the source; StopPlaying stops it.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController Instance;
    public AudioSource Source;

    void Awake()
    {
        Instance = this;
        Source = GetComponent<AudioSource>();
    }

    public void StopPlaying()
    {
        Source.Stop();
    }

    public void PlayEffectByName(string name)
    {
        Play(name, false);
    }

    public void PlayEffectByNameLooped(string name)
    {
        Play(name, true);
    }

    private void Play(string name, bool loop)
    {
        Source.clip = (AudioClip)Resources.Load("Sounds/" + name);
        Source.loop = loop;
        Source.Play();
    }
}
