using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Plays sound effect clip N on the "AudioPlaySFX" notification, unless sound is muted. Clip 1
    /// is the win sound; isWinSoundPlaying is true while it plays.
    /// </summary>
    public class SoundController : MonoBehaviour
    {
        #region Variables

        public static bool IsMute = false;
        public static bool isWinSoundPlaying = false;
        public AudioClip[] SFXClips;

        #endregion

        #region MonoBehaviour Callbacks

        void Awake()
        {
            NotificationCentre.AddObserver(this, "AudioPlaySFX");
        }

        #endregion

        #region Custom Methods

        void AudioPlaySFX(int clipNo)
        {
            if (IsMute || clipNo < 0 || clipNo >= SFXClips.Length)
            {
                return;
            }
            GetComponent<AudioSource>().PlayOneShot(SFXClips[clipNo]);
            if (clipNo == 1)
            {
                isWinSoundPlaying = true;
                Invoke("WinSoundEnded", SFXClips[clipNo].length);
            }
        }

        void WinSoundEnded()
        {
            isWinSoundPlaying = false;
        }

        #endregion
    }
}
