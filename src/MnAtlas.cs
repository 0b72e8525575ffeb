using UnityEngine;

namespace xLib
{
    public class MnAtlas : Singleton<MnAtlas>
    {
        public Sprite[] sprite;

        /// <summary>
        /// The sprite of that name; null when there is none.
        /// </summary>
        public static Sprite GetSprite(string name)
        {
            if (!ins || ins.sprite == null)
                return null;

            for (int i = 0; i < ins.sprite.Length; i++)
            {
                if (ins.sprite[i] && ins.sprite[i].name == name)
                    return ins.sprite[i];
            }

            return null;
        }
    }
}
