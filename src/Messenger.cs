/*
 * Maps string keys to multicast delegates in static tables. AddListener combines a handler into a
 * key's entry, RemoveListener takes it out again, and Broadcast calls whatever the entry holds.
 * Messenger<T> keeps one table per type argument, so a broadcast through Messenger<int> never
 * reaches listeners added through Messenger<string> or the plain Messenger.
 */
using System;
using System.Collections.Generic;

namespace xLib
{
    /// <summary>
    /// String-keyed broadcast without an argument. A broadcast nobody listens to does nothing.
    /// </summary>
    public static class Messenger
    {
        static Dictionary<string, Action> table = new Dictionary<string, Action>();

        #region Listener
        public static void AddListener(string key, Action handler)
        {
            // When the key is absent, TryGetValue leaves current null, and null + handler is just
            // handler, so the first add creates the entry; adding the same handler twice makes one
            // broadcast call it twice.
            Action current;
            table.TryGetValue(key, out current);
            table[key] = current + handler;
        }

        public static void RemoveListener(string key, Action handler)
        {
            // Removing a handler that is not in the entry leaves it as it was; removing the last
            // one stores null under the key rather than deleting the key.
            Action current;
            table.TryGetValue(key, out current);
            table[key] = current - handler;
        }
        #endregion

        #region Broadcast
        public static void Broadcast(string key)
        {
            Action current;
            // The null check covers keys whose handlers have all been removed.
            if (table.TryGetValue(key, out current) && current != null)
                current();
        }
        #endregion
    }

    /// <summary>
    /// String-keyed broadcast with one argument; its table is apart from Messenger's and from
    /// other argument types.
    /// </summary>
    public static class Messenger< T >
    {
        static Dictionary<string, Action<T>> table = new Dictionary<string, Action<T>>();

        #region Listener
        public static void AddListener(string key, Action<T> handler)
        {
            Action<T> current;
            table.TryGetValue(key, out current);
            table[key] = current + handler;
        }

        public static void RemoveListener(string key, Action<T> handler)
        {
            Action<T> current;
            table.TryGetValue(key, out current);
            table[key] = current - handler;
        }
        #endregion

        #region Broadcast
        public static void Broadcast(string key, T value)
        {
            Action<T> current;
            if (table.TryGetValue(key, out current) && current != null)
                current(value);
        }
        #endregion
    }
}
