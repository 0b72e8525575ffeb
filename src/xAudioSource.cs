/*
 * Maps a 0 to 1 control value onto the volume and pitch of the AudioSource found in Awake, each
 * between its own min and max.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

namespace xLib
{
    public class xAudioSource : MonoBehaviour
    {
        [NonSerialized] public AudioSource audioSource;

        public float volumeMin, pitchMin;
        public float volumeMax = 1f, pitchMax = 1f;

        #region Base

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        #endregion

        #region Event

        public void Volume(float value)
        {
            // LerpUnclamped extrapolates, so with min 0 and max 1, 0.5 gives 0.5 while 2 gives 2
            // instead of stopping at 1.
            audioSource.volume = Mathf.LerpUnclamped(volumeMin, volumeMax, value);
        }
        public void Pitch(float value)
        {
            audioSource.pitch = Mathf.LerpUnclamped(pitchMin, pitchMax, value);
        }

        #endregion
    }
}
