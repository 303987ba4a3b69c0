using System;
using System.IO;

namespace SharpVectors.Net {
    /// <summary>
    /// Represents an implementation of ICacheManager that always return null for
    /// every request. In effect, the users of this object have no caching of their
    /// objects.
    /// </summary>
    public class NoCacheManager : ICacheManager
    {
        public NoCacheManager()
        {
        }
        #region ICacheManager Members

        public CacheInfo GetCacheInfo(Uri uri)
        {
            // Returning null means there is no cache entry, so every lookup misses.
            return null;
        }
        /// <summary>
        /// The stream is neither read nor closed here; disposing it stays with the caller.
        /// </summary>
        public void SetCacheInfo(Uri uri, CacheInfo cacheInfo, Stream stream)
        {
            //no-op
        }
        #endregion
    }
}
