/*
 * Converts objects to and from byte arrays with BinaryFormatter, logging a warning instead of
 * throwing when the formatter fails.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace xLib.Serialization.Generic
{
    /// <summary>
    /// Serializable format data.
    /// </summary>
    public static class StSerializer
    {
        /// <summary>
        /// Serialize the specified source; null when it can't be.
        /// </summary>
        public static byte[] Serialize( object source )
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            
            try {
                bf.Serialize( ms, source );
            } catch {
                UnityEngine.Debug.LogWarning( "Fail Serialize" );
                // A failed serialization returns null, so callers must check before storing the
                // result.
                return null;
            }
            
            ms.Close();
            
            // ToArray still works after Close on a MemoryStream, so the buffer is returned intact.
            return ms.ToArray();
        }

        /// <summary>
        /// Deserialize the specified data.
        /// </summary>
        public static object Deserialize( byte [] data )
        {
            // The stream is built outside the try, so null data throws to the caller rather than
            // returning null.
            MemoryStream ms = new MemoryStream( data );
            BinaryFormatter bf = new BinaryFormatter();

            object target = null;

            try {
                target = bf.Deserialize( ms );
            } catch {
                UnityEngine.Debug.LogWarning( "Fail Deserialize" );
            }

            ms.Close();

            return target;
        }
        
        /// <summary>
        /// Tries the deserialize.
        /// </summary>
        public static void TryDeserialize< T >( ref T target, byte[] data )
        {
            // On failure target keeps the value it had, so callers can preset a default and call
            // this without checking a result.
            MemoryStream ms = new MemoryStream( data );
            BinaryFormatter bf = new BinaryFormatter();
            
            try {
                target = ( T )bf.Deserialize( ms );
            } catch {
                UnityEngine.Debug.LogWarning( "Fail Deserialize" );
            }

            ms.Close();
        }
    }
}
