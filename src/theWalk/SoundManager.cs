/*
 * Holds the sound flag from the isSoundOn pref (on by default) and plays clips from sounds by
 * index, each call cutting off the previous clip. Turning off through ChangeSoundActive stops any
 * playing clip, while turning on plays nothing until the next PlaySound.
 */
using UnityEngine;

namespace theWalk
{
    public class SoundManager : MonoBehaviour
    {
        public bool isSoundActive;
        public AudioClip[] sounds;


        // Use this for initialization
        void Start()
        {
            if (PlayerPrefs.GetInt("isSoundOn", 1) == 1)
            {
                isSoundActive = true;
            }
            else
            {
                isSoundActive = false;
            }
        }

        public void PlaySound(int soundId)
        {
            if (isSoundActive)
            {
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().clip = sounds[soundId];
                GetComponent<AudioSource>().Play();
            }
        }

        public void ChangeSoundActive()
        {
            isSoundActive = !isSoundActive;
            if (!isSoundActive)
            {
                if (GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
        }
    }
}
