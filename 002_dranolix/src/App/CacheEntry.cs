/*
 * Holds a cached item's key, creation and expiry times, an optional tag and a lazily created
 * property bag, exposing them as read-only properties while the fields stay writable within the
 * assembly.
 */
namespace App
{
    using System;
    using System.Collections;

    internal class CacheEntry
    {
        /// <summary>
        /// The constructor leaves this unset, so Tag returns null until assembly code assigns it.
        /// </summary>
        internal string tagText;
        internal DateTime createdTime;
        internal DateTime expiresTime;
        internal string keyName;
        internal Hashtable propertyTable;

        internal CacheEntry(string keyName, DateTime createdTime, DateTime expiresTime)
        {
            this.keyName = keyName;
            this.createdTime = createdTime;
            this.expiresTime = expiresTime;
        }

        public string Tag
        {
            get
            {
                return this.tagText;
            }
        }

        public DateTime CreatedAt
        {
            get
            {
                return this.createdTime;
            }
        }

        public DateTime ExpiresAt
        {
            get
            {
                return this.expiresTime;
            }
        }

        public string Key
        {
            get
            {
                return this.keyName;
            }
        }

        /// <summary>
        /// Creates the Hashtable on first read, so callers always get a writable dictionary; even a
        /// read allocates one.
        /// </summary>
        public IDictionary Properties
        {
            get
            {
                if (this.propertyTable == null)
                {
                    this.propertyTable = new Hashtable();
                }
                return this.propertyTable;
            }
        }

        /// <summary>
        /// Reads the field directly so the check never allocates a table; false when none was
        /// created or it is empty.
        /// </summary>
        internal bool HasProperties
        {
            get
            {
                if (this.propertyTable != null)
                {
                    return (this.propertyTable.Count > 0);
                }
                return false;
            }
        }
    }
}
