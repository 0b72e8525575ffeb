/*
 * Stores byte blobs under a key twice, as a .dat file in the persistent data folder and as Base64
 * in PlayerPrefs; Get prefers the file, falls back to PlayerPrefs, and returns null when neither
 * has the key.
 */
using System.IO;
using UnityEngine;

namespace xLib.Save
{
    public static class StPlayerPrefs
    {
        static string Path( string key )
        {
            return Application.persistentDataPath + "/" + key + ".dat";
        }
        
        public static void Set( string key, byte[] data )
        {
            File.WriteAllBytes( Path( key ), data );
            PlayerPrefs.SetString( key, System.Convert.ToBase64String( data ) );
        }
        
        public static byte[] Get( string key )
        {
            if (File.Exists( Path( key ) )) {
                return File.ReadAllBytes( Path( key ) );
            } else if (PlayerPrefs.HasKey( key )) {
                return System.Convert.FromBase64String( PlayerPrefs.GetString( key ) );
            }
            
            return null;
        }

        public static void DeleteAll()
        {
            var di = new DirectoryInfo( Application.persistentDataPath );
            // Removes every file under the persistent data folder, not only the ones written by
            // Set.
            di.Delete( true );
            di.Create();
            PlayerPrefs.DeleteAll();
        }
    }
}
