/*
 * RandomEnable deactivates every object in array, then activates one chosen at random, so exactly
 * one stays active.
 */
using UnityEngine;

namespace xLib.Tool
{
    public class RandomGameObject : MonoBehaviour
    {
        public GameObject[] array;

        public void RandomEnable()
        {
            for (int i = 0; i < array.Length; i++)
                array[i].SetActive(false);

            array[Random.Range(0, array.Length)].SetActive(true);
        }
    }

}
