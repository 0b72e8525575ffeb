/*
 * Small components that turn Unity messages, timers and trigger contacts into inspector-configured
 * UnityEvents. Most invoke their event from a single callback. OnBaseRegister offers a once-only
 * register and unregister hook tied either to the object's lifetime or to its enabled state.
 * OnTrigger filters the other collider by name or tag, and OnInvoked, OnLateStarted and OnWaited
 * run their event after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using xLib.xEvent;

namespace xLib.UnityEvents
{
    public class OnApplicationFocused : MonoBehaviour
    {
        public EventBool onCondition;
        public UnityEvent onTrue;
        public UnityEvent onFalse;

        /// <summary>
        /// Sends the focus flag to onCondition, then runs onTrue on gaining focus or onFalse on
        /// losing it.
        /// </summary>
        void OnApplicationFocus(bool value)
        {
            onCondition.Invoke(value);
            if (value)
                onTrue.Invoke();
            else
                onFalse.Invoke();
        }
    }

    public class OnApplicationPaused : MonoBehaviour
    {
        public EventBool onCondition;
        public UnityEvent onTrue;
        public UnityEvent onFalse;

        /// <summary>
        /// Same pattern for the flag Unity passes when the application pauses and resumes.
        /// </summary>
        void OnApplicationPause(bool value)
        {
            onCondition.Invoke(value);
            if (value)
                onTrue.Invoke();
            else
                onFalse.Invoke();
        }
    }

    public class OnAwaked : MonoBehaviour
    {
        public UnityEvent onCondition;

        void Awake()
        {
            onCondition.Invoke();
        }
    }

    /// <summary>
    /// With workDisabled true, the hook is registered from Awake to OnDestroy and survives
    /// disabling. With it false, registration follows OnEnable and OnDisable instead. Subclasses
    /// override Register.
    /// </summary>
    public class OnBaseRegister : MonoBehaviour
    {
        private bool isRegistered;
        public bool workDisabled = true;

        private void Awake()
        {
            if (workDisabled)
                RegisterBase(true);
        }

        private void OnEnable()
        {
            if (!workDisabled)
                RegisterBase(true);
        }

        private void OnDisable()
        {
            if (!workDisabled)
                RegisterBase(false);
        }

        private void OnDestroy()
        {
            if (workDisabled)
                RegisterBase(false);
        }

        private void RegisterBase(bool value)
        {
            // Skips repeated states, so Register sees strictly alternating true and false calls.
            if (isRegistered == value)
                return;

            isRegistered = value;
            Register(value);
        }

        protected virtual void Register(bool value)
        {
        }

    }

    public class OnDestroyed : MonoBehaviour
    {
        public UnityEvent onCondition;

        void OnDestroy()
        {
            onCondition.Invoke();
        }
    }

    /// <summary>
    /// ExecuteInEditMode makes this fire in the editor outside play mode as well.
    /// </summary>
    [ExecuteInEditMode]
    public class OnDisabled : MonoBehaviour
    {
        public UnityEvent onCondition;

        void OnDisable()
        {
            onCondition.Invoke();
        }
    }

    [ExecuteInEditMode]
    public class OnEnabled : MonoBehaviour
    {
        public UnityEvent onCondition;

        void OnEnable()
        {
            onCondition.Invoke();
        }
    }

    public class OnFixedUpdated : MonoBehaviour
    {
        public UnityEvent onCondition;

        void FixedUpdate()
        {
            onCondition.Invoke();
        }
    }

    public class OnInvoked : MonoBehaviour
    {
        public UnityEvent onCondition;

        /// <summary>
        /// Each call schedules its own invoke, so two calls made before the delay ends fire
        /// onCondition twice.
        /// </summary>
        public void OnInvoke(float delay)
        {
            Invoke("OnCondition", delay);
        }

        private void OnCondition()
        {
            onCondition.Invoke();
        }
    }

    public class OnLateStarted : MonoBehaviour
    {
        public float delay = 1;
        public UnityEvent onCondition;

        /// <summary>
        /// Fires onCondition delay seconds after Start, once.
        /// </summary>
        void Start()
        {
            Invoke("OnCondition", delay);
        }

        void OnCondition()
        {
            onCondition.Invoke();
        }
    }


    public class OnLateUpdated : MonoBehaviour
    {
        public UnityEvent onCondition;

        void LateUpdate()
        {
            onCondition.Invoke();
        }
    }

    public class OnStarted : MonoBehaviour
    {
        public UnityEvent onCondition;

        void Start()
        {
            onCondition.Invoke();
        }
    }

    public class OnTrigger : MonoBehaviour
    {
        public string[] otherName;
        public string[] otherTag;
        public UnityEvent onEnter;
        public UnityEvent onExit;

        void OnTriggerEnter(Collider other)
        {
            if (IsValid(other))
                onEnter.Invoke();
        }

        void OnTriggerExit(Collider other)
        {
            if (IsValid(other))
                onExit.Invoke();
        }

        private bool IsValid(Collider other)
        {
            // Empty name and tag lists accept any collider. Otherwise a match on either list is
            // enough, so names ["Player"] with tags ["Enemy"] accept both.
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

    public class OnUpdated : MonoBehaviour
    {
        public UnityEvent onCondition;

        void Update()
        {
            onCondition.Invoke();
        }
    }

    public class OnWaited : MonoBehaviour
    {
        public bool isSingle;
        public bool isUnscaled = true;
        public UnityEvent onCondition;
        bool isWaiting;

        public void OnWait(float delay)
        {
            // A coroutine cannot start on an inactive object, so the request is dropped in that
            // case.
            if (!gameObject.activeInHierarchy)
                return;

            // With isSingle set, a call during a running wait is ignored instead of starting a
            // second one.
            if (isSingle && isWaiting)
                return;

            StartCoroutine(Wait(delay));
        }

        // Deactivation stops the wait's coroutine, so nothing is waiting any more.
        void OnDisable()
        {
            isWaiting = false;
        }

        public void CancelWaiting()
        {
            // Stops every coroutine on this component, not only the waits.
            isWaiting = false;
            StopAllCoroutines();
        }

        private IEnumerator Wait(float delay)
        {
            isWaiting = true;
            // Realtime waiting ignores Time.timeScale, so the wait still ends while time is scaled
            // to 0.
            if (isUnscaled)
                yield return new WaitForSecondsRealtime(delay);
            else
                yield return new WaitForSeconds(delay);

            // Cleared before invoking, so a listener can start a new single wait straight away.
            isWaiting = false;
            onCondition.Invoke();
            yield return null;
        }
    }


}
