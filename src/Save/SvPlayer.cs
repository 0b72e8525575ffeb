/*
 * Holds the player's cash and level. Setting either property stores the value and raises its
 * static event, even when the value is unchanged. The ISerializable pair writes and reads both
 * values under the keys cash and level.
 */
using System;
using System.Runtime.Serialization;
using xLib.Serialization.Generic;

namespace xLib.Save
{
    /// <summary>
    /// Saved player data; each setter raises its event.
    /// </summary>
    [Serializable]
    public class SvPlayer : ISerializable
    {
        /// <summary>
        /// Each starts as an empty handler, so a setter can call it when nobody listens.
        /// </summary>
        public static Action<int> onCash = (a) => { };
        public static Action<int> onLevel = (a) => { };

        private int cash;
        private int level;

        public int Cash
        {
            get { return cash; }
            set
            {
                cash = value;
                onCash(cash);
            }
        }

        public int Level
        {
            get { return level; }
            set
            {
                level = value;
                onLevel(level);
            }
        }

        #region ISerializable
        public SvPlayer() { }

        /// <summary>
        /// Writes the fields directly, so loading a save raises neither onCash nor onLevel.
        /// </summary>
        public SvPlayer(SerializationInfo info, StreamingContext context)
        {
            info.TryGetInt("cash", ref cash);
            info.TryGetInt("level", ref level);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("cash", cash);
            info.AddValue("level", level);
        }
        #endregion
    }
}
