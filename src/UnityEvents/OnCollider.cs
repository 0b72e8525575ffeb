/*
 * Raises onEnter or onExit from the onCollider event of the xCollider on the same object, but only
 * when the other xCollider's transform passes the name and tag filter. It subscribes in Awake and
 * unsubscribes in OnDestroy, so disabling the component does not stop the events.
 */
using UnityEngine;
using UnityEngine.Events;

namespace xLib.UnityEvents
{
    public class OnCollider : MonoBehaviour
    {
        public string[] otherName;
        public string[] otherTag;
        public UnityEvent onEnter;
        public UnityEvent onExit;

        private bool isRegistered;

        private void Awake()
        {
            Register(true);
        }

        private void OnDestroy()
        {
            Register(false);
        }

        private void Register(bool value)
        {
            if (isRegistered == value)
                return;

            isRegistered = value;

            // Subscribing needs an xCollider on this object. Unsubscribing checks for one first,
            // as the component may already be gone during destruction.
            if (value)
                GetComponent<xCollider>().onCollider += OnColliderStatus;
            else if (GetComponent<xCollider>())
                GetComponent<xCollider>().onCollider -= OnColliderStatus;
        }

        private void OnColliderStatus(xCollider other, bool status)
        {
            if (!IsValid(other.transform)) return;

            // A true status means contact began and runs onEnter; false means it ended and runs
            // onExit.
            if (status)
                onEnter.Invoke();
            else
                onExit.Invoke();
        }

        private bool IsValid(Transform other)
        {
            // Empty lists accept everything; otherwise either a name or a tag match suffices.
            if (otherName.Length == 0 && otherTag.Length == 0)
                return true;

            for (int i = 0; i < otherName.Length; i++)
            {
                if (other.name == otherName[i])
                    return true;
            }
            for (int i = 0; i < otherTag.Length; i++)
            {
                if (other.tag == otherTag[i])
                    return true;
            }
            return false;
        }
    }
}
