/*
 * Describes a database object as three read-only flags: persistable, portable and always live. The
 * constructor is private, so instances come only from the static presets, and each read of a
 * preset builds a new object. Callers should therefore compare the flags rather than the
 * instances.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class DbObjectPersistencyDescription : IDbObjectPersistencyDescription
    {
        public bool IsPersistable { get; private set; }
        public bool IsPortable { get; private set; }
        public bool IsAlwaysLive { get; private set; }

        private DbObjectPersistencyDescription(bool isPersistable, bool isPortable, bool isAlwaysLive)
        {
            IsPersistable = isPersistable;
            IsPortable = isPortable;
            IsAlwaysLive = isAlwaysLive;
        }

        /// <summary>
        /// Of the five presets, only this one sets IsPortable, and no preset sets it without
        /// IsPersistable.
        /// </summary>
        public static IDbObjectPersistencyDescription PersistableAndPortable { get { return new DbObjectPersistencyDescription(true, true, false); } }

        public static IDbObjectPersistencyDescription Persistable { get { return new DbObjectPersistencyDescription(true, false, false); } }

        public static IDbObjectPersistencyDescription None { get { return new DbObjectPersistencyDescription(false, false, false); } }

        public static IDbObjectPersistencyDescription PersistableAndAlwaysLive { get { return new DbObjectPersistencyDescription(true, false, true); } }

        public static IDbObjectPersistencyDescription AlwaysLive { get { return new DbObjectPersistencyDescription(false, false, true); } }
    }
}
