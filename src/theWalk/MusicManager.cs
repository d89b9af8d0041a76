/*
 * Plays background music on this object's AudioSource, gated by isMusicActive, which Start reads
 * from the isMusicOn pref (on by default). PlaySound swaps in a clip by index and restarts
 * playback, but only while the flag is on. ChangeMusicActive flips the flag: it stops playback
 * when turning off, and starts clip 0 when turning on if nothing is playing.
 */
using UnityEngine;

namespace theWalk
{
    public class MusicManager : MonoBehaviour
    {
        public bool isMusicActive;
        public AudioClip[] musics;

        void Start()
        {
            if (PlayerPrefs.GetInt("isMusicOn", 1) == 1)
            {
                isMusicActive = true;
                // Avoids restarting a clip that is already playing on the source.
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    PlaySound(0);

                }
               
            }
            else
            {
                isMusicActive = false;
                if (GetComponent<AudioSource>().isPlaying)
                {
                    
                        GetComponent<AudioSource>().Stop();
                    
                }
                    
            }
        }

        public void PlaySound(int soundId)
        {
            if (isMusicActive)
            {
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().clip = musics[soundId];
                GetComponent<AudioSource>().Play();
            }
        }

        public void ChangeMusicActive()
        {
            // Only the in-memory flag changes here; the isMusicOn pref is left as it is.
            isMusicActive = !isMusicActive;
            if (!isMusicActive)
            {
                if (GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
            else
            {
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    PlaySound(0);
                }
            }
        }
    }
}
