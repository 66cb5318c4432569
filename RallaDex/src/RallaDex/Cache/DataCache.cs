/*
 * Holds objects for the whole process in a synchronized Hashtable keyed by string, so any thread
 * can read or replace an entry.
 */
using System.Collections;

namespace RallaDex.Cache
{
    /// <summary>
    /// 进程内的对象缓存
    /// </summary>
    public static class DataCache
    {
        private static readonly Hashtable cache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 取缓存对象，没有时为null
        /// </summary>
        public static object GetCacheObj(string key)
        {
            // A missing key gives null, the same as a key stored with a null value.
            return cache[key];
        }

        public static void SetCacheObj(string key, object obj)
        {
            cache[key] = obj;
        }
    }
}
