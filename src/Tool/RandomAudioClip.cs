/*
 * While enabled, checks every two seconds, starting at once. If the sibling AudioSource is enabled
 * and idle, it plays a random clip from audioClip.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class RandomAudioClip : MonoBehaviour
    {
        AudioSource audioSource;
        public AudioClip[] audioClip;

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        void OnEnable()
        {
            InvokeRepeating("PlayRandom", 0, 2);
        }

        void OnDisable()
        {
            CancelInvoke("PlayRandom");
        }

        void PlayRandom()
        {
            if (!audioSource.enabled)
                return;

            if (audioSource.isPlaying)
                return;

            // Random.Range with ints excludes the upper bound, so three clips give index 0, 1 or
            // 2.
            audioSource.clip = audioClip[Random.Range(0, audioClip.Length)];
            audioSource.Play();
        }

    }
}
