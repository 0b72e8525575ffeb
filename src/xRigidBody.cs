/*
 * On every physics step, stores the sibling Rigidbody's velocity in localVelocity, first turned
 * into this transform's local axes and then multiplied by 3.77.
 */
using UnityEngine;

namespace xLib
{
    public class xRigidBody : MonoBehaviour
    {
        [HideInInspector] public Rigidbody rigid;

        [HideInInspector] public Vector3 localVelocity;

        #region Base

        void Awake()
        {
            rigid = GetComponent<Rigidbody>();
        }

        void FixedUpdate()
        {
            localVelocity = transform.InverseTransformDirection(rigid.velocity) * 3.77f;
        }

        #endregion
    }
}
