/*
 * Builds an AudioSource for each configured sound in Awake, then plays or stops those sounds by
 * name and keeps each sound's playing flag up to date.
 */
using System;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public sound[] sounds;
    bool isplaying = false;
    void Awake()
    {
        foreach (sound S in sounds)
        {
            S.Source= gameObject.AddComponent<AudioSource>();
            S.Source.clip = S.clip;
            S.Source.volume = S.volume;
            S.Source.loop = S.loop;
            
        }
    }
    public void play (string name)
    {   
        sound S= Array.Find(sounds,sound => sound.name == name);
        // A looping sound already flagged as playing is left alone, so calling play every frame
        // does not restart it; a one-shot restarts on every call.
        if (S.loop && !S.isplaying)
        {
            S.Source.Play();
        }
        if (!S.loop)
        {
            S.Source.Play();
        }
        S.isplaying=true;
    }
    public void stop(string name)
    {
        sound S= Array.Find(sounds,sound => sound.name == name);
        S.Source.Stop();
        S.isplaying=false;
    }
}
