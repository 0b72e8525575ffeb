/*
 * Extension methods on SerializationInfo for ISerializable constructors that read one named value
 * into a ref target. On a missing key or a failed conversion they log a warning naming the key and
 * leave the target as it was. Callers therefore set field defaults first, as OnlineProfile does
 * for score, and read each key independently so one bad entry does not abort the rest. The image
 * helpers chain: TryGetSprite builds on TryGetTexture2D, which builds on TryGetObject for the raw
 * bytes.
 */
using System.Runtime.Serialization;

namespace xLib.Serialization.Generic
{
    public static class TryGetValue
    {
        /// <summary>
        /// Tries the retrieve value object.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetObject< T >( this SerializationInfo info, string key, ref T target )
        {
            try {
                // The value is fetched as object and then cast, so a stored type that differs from
                // T fails the cast and is caught.
                target = ( T )info.GetValue( key, typeof( object ) );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetObject: " + key );
            }
        }

        /// <summary>
        /// Retrieves the value.
        /// </summary>
        public static void TryGetEnum< T >( this SerializationInfo info, string key, ref T target )
        {
            try {
                // The stored value must be readable as a byte; that byte becomes T through
                // Enum.ToObject, so an enum member is matched by its underlying number.
                target = ( T )System.Enum.ToObject( typeof( T ), info.GetByte( key ) );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetEnum: " + key );
            }
        }

        /// <summary>
        /// Tries the retrieve value of bool.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetBool( this SerializationInfo info, string key, ref bool target )
        {
            try {
                target = info.GetBoolean( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetBool: " + key );
            }
        }

        /// <summary>
        /// Tries the retrieve value.
        /// </summary>
        public static void TryGetByte( this SerializationInfo info, string key, ref byte target )
        {
            try {
                target = info.GetByte( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetByte: " + key );
            }
        }
        
        /// <summary>
        /// Tries the retrieve value of int.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetInt( this SerializationInfo info, string key, ref int target )
        {
            try {
                // A value stored with a different numeric type may still convert through the
                // info's converter; only an impossible conversion or a missing key reaches the
                // catch.
                target = info.GetInt32( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetInt: " + key );
            }
        }
        
        /// <summary>
        /// Tries the retrieve value of float.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetFloat( this SerializationInfo info, string key, ref float target )
        {
            try {
                target = info.GetSingle( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetFloat: " + key );
            }
        }
        
        /// <summary>
        /// Tries the retrieve value of long.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetLong( this SerializationInfo info, string key, ref long target )
        {
            try {
                target = info.GetInt64( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetLong: " + key );
            }
        }

        /// <summary>
        /// Tries the retrieve value of string.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="target">Target.</param>
        /// <param name="info">Info.</param>
        public static void TryGetString( this SerializationInfo info, string key, ref string target )
        {
            try {
                target = info.GetString( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetString: " + key );
            }
        }

        /// <summary>
        /// Tries the retrieve value of DateTime.
        /// </summary>
        public static void TryGetDateTime( this SerializationInfo info, string key, ref System.DateTime target )
        {
            try {
                target = info.GetDateTime( key );
            } catch {
                UnityEngine.Debug.LogWarning( "TryGetDateTime: " + key );
            }
        }

        public static void TryGetTexture2D( this SerializationInfo info, string key, ref UnityEngine.Texture2D target )
        {
            try {
                byte[] imageBytes = null;
                // TryGetObject swallows its own errors, so a missing key arrives here as null
                // bytes rather than as an exception.
                TryGetObject<byte[]>( info, key, ref imageBytes );

                // With no bytes the existing target is kept, matching the other helpers.
                if (imageBytes == null) {
                    return;
                }

                // The 2 by 2 size is only an initial allocation, since LoadImage decodes PNG or
                // JPG bytes and resizes the texture to the decoded image.
                target = new UnityEngine.Texture2D( 2, 2, UnityEngine.TextureFormat.RGBA32, true );
                target.LoadImage( imageBytes );
                target.Apply();

            } catch {
                UnityEngine.Debug.LogWarning( "TryGetTexture2D: " + key );
            }
        }

        public static void TryGetSprite( this SerializationInfo info, string key, ref UnityEngine.Sprite target )
        {
            try {
                UnityEngine.Texture2D texture2d = null;
                TryGetTexture2D( info, key, ref texture2d );

                // A null texture means the key was missing or unreadable, so the sprite target is
                // left untouched.
                if (texture2d == null) {
                    return;
                }

                // The sprite covers the whole texture with its pivot at the centre.
                target = UnityEngine.Sprite.Create( texture2d, new UnityEngine.Rect( 0, 0, texture2d.width, texture2d.height ), new UnityEngine.Vector2( 0.5f, 0.5f ) );

            } catch {
                UnityEngine.Debug.LogWarning( "TryGetSprite: " + key );
            }
        }
    }
}
