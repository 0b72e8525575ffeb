/*
 * Holds a social profile's display name and picture, and notifies listeners whenever either is set
 * through its properties.
 */
using System;
using UnityEngine;

namespace xLib
{
    [Serializable]
	public class ProfileSocial
	{
        #region VAR
        public string          name;
        public Texture2D       texture;

        public Action<string>                 onName     = a => {};
        public Action<Texture2D>              onTexture  = a => {};
        public Action                         onRefresh  = () => {};
        #endregion

        #region UNITY
        public string Name 
        { 
            get
            { 
                return name; 
            }
            set 
            { 
                // Null or empty names are ignored and raise no callbacks. A valid name is stored,
                // reported through onName, and then onRefresh fires.
                if (string.IsNullOrEmpty(value)) return;
                name = value; 
                onName(value);
                OnRefresh();
            }
        }
        public Texture2D Texture 
        { 
            get { return texture; } 
            set 
            { 
                // A null texture is ignored in the same way. Writing the public fields directly
                // skips every callback.
                if (value == null) return;
                texture = value; 
                onTexture(value);
                OnRefresh();
            }
        }
        #endregion
        
        #region METHOD
        public void OnRefresh()
        {
            onRefresh();
        }
        #endregion
	}
}
