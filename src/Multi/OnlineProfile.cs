/*
 * Per-player match state whose custom serialization keeps only score; index, isMine, rank and
 * listeners come back as defaults after deserialization, and a missing score leaves 0.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System;
using xLib.Serialization.Generic;

namespace xLib.Multi
{
    [Serializable]
    public class OnlineProfile : ISerializable
    {
        private static Action wd;
        
        public Action onRefresh = () =>
        {

        };

        public byte index;
        public bool isMine;

        //Stats
        public float score;
        public byte rank;

        public OnlineProfile() { }

        public OnlineProfile(SerializationInfo info, StreamingContext context)
        {
            info.TryGetFloat( "score", ref score );
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("score", score);
        }

        public void Refresh()
        {
            // Runs every handler attached to onRefresh, such as OnlineProfileUI.OnRefresh.
            onRefresh();
        }
    }
}
