/*
 * Shows the one object from refGameObject that matches an integer value kept within
 * valueMin..valueMax.
 */
using UnityEngine;
using xLib.Math;

namespace xLib.Tool
{
    public class RefGameObjectArray : MonoBehaviour
    {
        public int valueMin;
        public int valueMax;
        public int valueCurrent;
        int valueNormal;
        public GameObject[] refGameObject;

        void Start()
        {
            SetValue(valueCurrent);
        }

        void Work()
        {
            for (int i = 0; i < refGameObject.Length; i++)
                refGameObject[i].SetActive(false);

            refGameObject[valueNormal].SetActive(true);
        }

        public void AddValue(int value)
        {
            SetValue(valueCurrent + value);
        }

        public void SetValue(int value)
        {
            // Clamping comes first: with bounds 0..10 and a current value of 8, AddValue(5) stores
            // 10.
            valueCurrent = Mathf.Clamp(value, valueMin, valueMax);
            // MathFloat.Normalize receives the index bounds 0 and Length-1, the value bounds, and
            // the clamped value. Its result is rounded to give the index that Work activates.
            float x = MathFloat.Normalize(0, refGameObject.Length - 1, valueMin, valueMax, valueCurrent);
            valueNormal = Mathf.RoundToInt(x);
            Work();
        }

        public void AddValue(float value)
        {
            // The float overloads cast, dropping the fraction toward zero: 2.7 adds 2, and -2.7
            // adds -2.
            AddValue((int)value);
        }

        public void SetValue(float value)
        {
            SetValue((int)value);
        }

    }

}
