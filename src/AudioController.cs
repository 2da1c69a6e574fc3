/*
 * Plays named groups of clips through one AudioSource. PlayQueued finds a GameSound by name,
 * starts it and keeps it as the current one. After that, Update moves to the next clip whenever
 * the source stops, until PlayNext reports nothing left. GameSound copies its clip list into a
 * queue and plays the clips in order. It starts over when Loop is set, or it can play one random
 * clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Obsolete]
public class AudioController : MonoBehaviour
{
    #region Fields

    public AudioSource ASource;

    public List<GameSound> GameSounds = new List<GameSound>();
    private GameSound curSounds;
    private bool isEnabled;

    #endregion

    #region Unity Methods

    // Use this for initialization
    void Start() {


    }

    // Update is called once per frame
    void Update() {
        // The next clip is only started once the source has stopped. Stop clears isEnabled, so
        // polling ends there.
        if (isEnabled && !ASource.isPlaying)
        {
            if (curSounds != null)
            {
                isEnabled = curSounds.PlayNext();
                Debug.Log(isEnabled);
            }
            else
            {
                isEnabled = false;
            }
        }
    }
    #endregion

    #region Methods

    public void PlayQueued(string soundName)
    {
        curSounds = GameSounds.Find(p => p.Name == soundName).Play(ASource);
        isEnabled = true;
    }

    public void Play(string soundName)
    {
        GameSounds.Find(p => p.Name == soundName).Play(ASource);
    }

    public void PlayRandom(string soundName)
    {
        GameSounds.Find(p => p.Name == soundName).PlayRandom(ASource);
    }

    public void Stop()
    {
        isEnabled = false;
        ASource.Stop();
    }
    #endregion
}
/// <summary>
/// Represents the sound names with List of clips
/// </summary>
[System.Serializable]
public class GameSound
{
    #region Fields
    private bool isEnabled;
    private AudioSource src;
    private Queue<AudioClip> audioQueue = new Queue<AudioClip>();
    public string Name = string.Empty;
    public List<AudioClip> Sounds = new List<AudioClip>();
    public bool Loop;
    #endregion

    #region Methods
    public GameSound Play(AudioSource source)
    {
        src = source;
        // Clearing first means a restart begins from the first clip instead of adding to the clips
        // still queued.
        audioQueue.Clear();
        Sounds.ForEach(p => audioQueue.Enqueue(p));
        PlayNext();
        return this;
    }

    public void PlayRandom(AudioSource source)
    {
        source.Stop();
        // The integer Random.Range excludes its maximum. With 3 clips this gives index 0, 1 or 2.
        source.clip = Sounds[Random.Range(0, Sounds.Count)];
        source.Play();
    }

    public bool PlayNext()
    {
        if (audioQueue.Count > 0)
        {
            src.Stop();
            src.clip = audioQueue.Dequeue();
            src.Play();
            return true;
        }
        else
        {
            // When the queue is empty and Loop is set, the list is queued again and its first clip
            // plays. The true result keeps the controller's Update polling.
            if (Loop && Sounds.Count > 0)
            {
                Play(src);
                return true;
            }

            return false;
        }
    }
    #endregion
}
