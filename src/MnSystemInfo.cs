/*
 * Reads the device id on Awake and marks the device as a test device when that id appears in
 * idTestDevice, and raises onTestDevice only when the flag actually changes.
 */
using System;
using UnityEngine;

namespace xLib
{
    public class MnSystemInfo : Singleton<MnSystemInfo>
    {
        /// <summary>
        /// Device ids that count as test devices.
        /// </summary>
        public string[] idTestDevice;

        [NonSerialized] public string idDevice;

        public static Action<bool> onTestDevice = (a) => { };

        private bool _isTestDevice;
        /// <summary>
        /// Raises onTestDevice when the value changes.
        /// </summary>
        public bool isTestDevice
        {
            get { return _isTestDevice; }
            set
            {
                if (_isTestDevice == value)
                    return;

                _isTestDevice = value;
                onTestDevice(_isTestDevice);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Only the instance that ins points to reads the id, so a second copy of the manager
            // changes nothing.
            if (ins != this)
                return;

            idDevice = SystemInfo.deviceUniqueIdentifier;
            // A null list gives false, and since _isTestDevice starts false, an ordinary device
            // raises no onTestDevice at all.
            isTestDevice = idTestDevice != null && Array.IndexOf(idTestDevice, idDevice) >= 0;
        }
    }
}
