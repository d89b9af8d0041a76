/*
 * Plays clips from sounds on this object's AudioSource, gated by isSoundActive, which Start reads
 * from the isSoundOn pref. Start plays clip 0 when sound is on. ChangeSoundActive plays clip 0
 * when turning on and stops the source when turning off.
 */
using UnityEngine;
using theWalk;

namespace theWalk
{
    public class OtherSounds : MonoBehaviour
    {
        public bool isSoundActive;
        public AudioClip[] sounds;

        // Use this for initialization
        void Start()
        {
            if (PlayerPrefs.GetInt("isSoundOn", 1) == 1)
            {
                isSoundActive = true;
                PlaySound(0);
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
                // soundId must be a valid index into sounds; any other value throws an index
                // exception.
                GetComponent<AudioSource>().clip = sounds[soundId];
                GetComponent<AudioSource>().Play();
            }
        }

        public void ChangeSoundActive()
        {
            isSoundActive = !isSoundActive;
            
            if (isSoundActive)
            {
                PlaySound(0);
            }
            else
            {
                if (GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
        }
    }
}
