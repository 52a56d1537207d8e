/*
 * Keeps one persistent MusicManager that plays named clips from soundClip and records each
 * resulting AudioSource. The name lookup is built on the first PlaySound, so soundClip must be
 * filled before then; unknown names are ignored. CleanUp drops finished or destroyed sources, and
 * Clear stops all remaining ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MusicManager : MonoBehaviour
{
    private static MusicManager _instance;

    public static MusicManager instance
    {
        get 
        {
            if (_instance == null)
            {
                // Falls back to searching the scene when accessed before any Awake has set the
                // instance.
                _instance = GameObject.FindObjectOfType <MusicManager>();
                DontDestroyOnLoad(_instance.gameObject);  
            }
            return _instance; 
        }
    }

    List<AudioSource> playedSoundList = new List<AudioSource>();
    Dictionary<string, AudioClip> _dictionaryClip;
    Dictionary<string, AudioClip> DictionaryClip
    {
        get
        {
            if (_dictionaryClip == null)
            {
                _dictionaryClip = new Dictionary<string, AudioClip>();
                foreach (AudioClip clip in soundClip)
                {
                    // Dictionary.Add throws on a duplicate key, so every clip in soundClip needs a
                    // distinct name.
                    _dictionaryClip.Add(clip.name, clip);
                }
            }

            return _dictionaryClip;
        }
    }

    public AudioClip[] soundClip;


    void Awake()
    {

      
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
        }

    }

    public void PlaySound(string clipName)
    {
        if (DictionaryClip.ContainsKey(clipName))
        {
            AudioClip clip = DictionaryClip[clipName];

            AudioSource audioSource = NGUITools.PlaySound(clip);
            playedSoundList.Add(audioSource);
        }
        
    }

    public void CleanUp()
    {
        // Loops over a copy because entries are removed from the list inside the loop.
        foreach (var audio in playedSoundList.ToList())
        {
            if (audio == null || !audio.isPlaying)
            {
                playedSoundList.Remove(audio);
            }

        }
    }

    public void Clear()
    {
        foreach (var audio in playedSoundList)
        {
            if (audio != null)
            {
                audio.Stop();
            }
        }
        playedSoundList.Clear();

    }
  
}
