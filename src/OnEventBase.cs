/*
 * Base for components that subscribe to an outside event. Awake, OnEnable and Start each try to
 * register, OnDestroy unregisters, and OnDisable unregisters only when workDisabled is false.
 * RegisterBase forwards only real changes to the subclass's Register, so the repeated lifecycle
 * calls subscribe just once.
 */
using UnityEngine;
using xLib;

namespace xLib
{
    [AddComponentMenu("xLib/Tool/EventEngine/OnEventBase")]
    public abstract class OnEventBase : MonoBehaviour
    {
        private bool isRegistered;
        public bool workDisabled = true;

        #region xLib

        private void Awake()
        {
            RegisterBase(true);
        }

        private void OnEnable()
        {
            RegisterBase(true);
        }

        private void Start()
        {
            RegisterBase(true);
        }

        private void OnDisable()
        {
            if (workDisabled)
                return;

            RegisterBase(false);
        }

        private void OnDestroy()
        {
            RegisterBase(false);
        }

        /// <summary>
        /// Lets other code register or unregister this component outside the Unity lifecycle,
        /// through the same once-only guard.
        /// </summary>
        public void SetAwake(bool value)
        {
            if (value)
                Awake();
            else
                OnDestroy();
        }

        private void RegisterBase(bool value)
        {
            if (isRegistered == value)
                return;

            isRegistered = value;
            Register(value);
        }

        protected abstract void Register(bool value);

        #endregion
    }
}
