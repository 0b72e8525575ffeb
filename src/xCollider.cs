/*
 * Keeps a list of the other xCollider components in contact with this one, fed by both trigger and
 * collision callbacks. It raises onCollider with the other and true when one enters the list, or
 * false when it leaves. Contacts from objects without an xCollider are ignored, and repeated
 * enters or exits for the same partner raise nothing. Disabling ends all contacts on both sides.
 */
using UnityEngine;
using System.Collections.Generic;

namespace xLib
{
    public class xCollider : MonoBehaviour
    {
        #region Event

        public System.Action<xCollider, bool> onCollider = (x, y) => { };

        #endregion

        List<xCollider> xColliderList = new List<xCollider>();

        #region Base

        void OnTriggerEnter(Collider collider)
        {
            OnColliderStatus(collider.GetComponent<xCollider>(), true);
        }
        void OnTriggerExit(Collider collider)
        {
            OnColliderStatus(collider.GetComponent<xCollider>(), false);
        }

        void OnCollisionEnter(Collision collision)
        {
            Debug.Log("OnCollisionEnter: " + collision.transform.name);

            OnColliderStatus(collision.collider.GetComponent<xCollider>(), true);
        }
        void OnCollisionExit(Collision collision)
        {
            OnColliderStatus(collision.collider.GetComponent<xCollider>(), false);
        }

        void OnEnable()
        {
        }
        void OnDisable()
        {
            for (int i = 0; i < xColliderList.Count; i++)
            {
                // OnColliderStatus is private but callable on another instance of the same class;
                // each partner drops this one and raises its own false event.
                xColliderList[i].OnColliderStatus(this, false);
            }
            // Walks a copy because each call removes from xColliderList. With two entries, walking
            // the live list by index would remove the first, stop at index 1 and skip the second.
            xCollider[] array = new xCollider[xColliderList.Count];
            xColliderList.CopyTo(array);

            for (int i = 0; i < array.Length; i++)
            {
                OnColliderStatus(array[i], false);
            }
        }

        #endregion

        #region Event

        void OnCollider(xCollider other, bool status)
        {
            onCollider(other, status);
        }

        #endregion

        #region Collider

        void OnColliderStatus(xCollider other, bool status)
        {
            if (other == null)
            {
                return;
            }

            if (status)
            {
                if (xColliderList.Contains(other))
                {
                    return;
                }

                xColliderList.Add(other);
                OnCollider(other, status);
            }
            else
            {
                if (!xColliderList.Contains(other))
                {
                    return;
                }

                xColliderList.Remove(other);
                OnCollider(other, status);
            }
        }

        void CleanMissing()
        {
            // Unity's == reports destroyed components as null, so this drops partners destroyed
            // while still listed.
            xColliderList.RemoveAll(other => other == null);
        }

        #endregion
    }
}
