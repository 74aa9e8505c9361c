/*
 * Per-sound settings edited in the Inspector; AudioController fills in Source and isplaying at
 * runtime.
 */
using UnityEngine;
using UnityEngine.Audio;


[System.Serializable]
public class sound
{
    public string name;
    public bool loop;
    public AudioClip clip;
    [Range(0,1)]
    public float volume;
    [HideInInspector]
    public AudioSource Source;
    public bool isplaying;
}
