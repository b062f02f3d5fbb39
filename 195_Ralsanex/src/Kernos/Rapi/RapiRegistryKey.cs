using System;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// A key of the device registry, reached through a RAPI session (RapiRegistry's root keys).
    /// </summary>
    public sealed class RapiRegistryKey
    {
        private readonly IRAPISession session;
        private readonly IntPtr handle;
        private readonly string name;
        private readonly bool writable;
        private readonly bool rootKey;

        internal RapiRegistryKey(IRAPISession session, IntPtr handle, string name, bool writable, bool rootKey)
        {
            this.session = session;
            this.handle = handle;
            this.name = name;
            this.writable = writable;
            this.rootKey = rootKey;
        }

        /// <summary>Full name of the key, e.g. HKEY_LOCAL_MACHINE.</summary>
        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
