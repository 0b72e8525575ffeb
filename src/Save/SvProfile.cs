/*
 * Holds the profile's name and sprite, and each setter stores its value and then raises its static
 * event, even for the same value. Serializing writes the name and the sprite's texture as PNG
 * bytes, or null when there is no sprite. The deserializing constructor reads both back with
 * TryGetString and TryGetSprite and raises no events.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;
using xLib.Serialization.Generic;

namespace xLib.Save
{
    /// <summary>
    /// Saved profile data; each setter raises its event. The sprite is stored as its texture's PNG
    /// bytes.
    /// </summary>
    [Serializable]
    public class SvProfile : ISerializable
    {
        public static Action<string> onName = (a) => { };
        public static Action<Sprite> onSprite = (a) => { };

        /// <summary>
        /// Starts empty rather than null, so a profile that was never named still serializes a
        /// string.
        /// </summary>
        private string name = "";
        private Sprite sprite;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                onName(name);
            }
        }

        public Sprite Sprite
        {
            get { return sprite; }
            set
            {
                sprite = value;
                onSprite(sprite);
            }
        }

        #region ISerializable
        public SvProfile() { }

        public SvProfile(SerializationInfo info, StreamingContext context)
        {
            info.TryGetString("name", ref name);
            info.TryGetSprite("sprite", ref sprite);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("name", name);
            // The sprite in the test uses Unity's object-to-bool conversion, which is false for a
            // null or destroyed sprite, and then null is stored.
            info.AddValue("sprite", sprite ? sprite.texture.EncodeToPNG() : null);
        }
        #endregion
    }
}
