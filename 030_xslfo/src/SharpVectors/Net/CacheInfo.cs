/*
 * Immutable cache metadata for one URI: its expiry, last-modified time, entity tag and content
 * type. The constructor sets all of them once and read-only properties expose them. Nothing in the
 * class checks or compares these values.
 */
using System;

namespace SharpVectors.Net
{
#pragma warning disable 1591
    public class CacheInfo
    {
        private DateTime expires;
        private Uri cachedUri;
        private DateTime lastModified;
        private string etag;
        private string contentType;

        public CacheInfo(DateTime expires, string etag, DateTime lastModified,
            Uri cachedUri, string contentType)
        {
            this.expires = expires;
            this.etag = etag;
            this.lastModified = lastModified;
            this.cachedUri = cachedUri;
            this.contentType = contentType;
        }

        public DateTime Expires { get { return this.expires; } }
        public Uri CachedUri { get { return this.cachedUri; } }
        public DateTime LastModified { get { return this.lastModified; } }
        public string ETag { get { return this.etag; } }
        public string ContentType { get { return this.contentType; } }
    }
#pragma warning restore 1591
}
