/*
 * Builds the four registry root keys for a device session. Each is a RapiRegistryKey that wraps a
 * predefined root handle and its display name. All four share the one session, are created once in
 * the constructor and are exposed as readonly fields.
 */
using System;

namespace Ralsanex.Kernos.Rapi
{
    [MtaContext()]
    public sealed class RapiRegistry : System.ContextBoundObject
    {
        internal enum KeyDisposition
        {
            None = 0,
            CreatedNewKey = 1,
            OpenedExistingKey = 2
        }

        /// <summary>
        /// Values combine bitwise; NonVolatile is 0, so it is what remains when no other bit is
        /// set.
        /// </summary>
        [FlagsAttribute()]
        internal enum RegOptions
        {
            NonVolatile = 0,
            Volatile = 1,
            CreateLink = 2,
            BackupRestore = 4,
            OpenLink = 8
        }

        /// <summary>
        /// Fixed root handle values passed to RapiRegistryKey; unchecked lets a constant above
        /// int.MaxValue wrap to a negative int while keeping its bits.
        /// </summary>
        internal static readonly IntPtr RootKeyClassesRoot = new IntPtr(unchecked((int)0x80000000));
        internal static readonly IntPtr RootKeyCurrentUser = new IntPtr(unchecked((int)0x80000001));
        internal static readonly IntPtr RootKeyLocalMachine = new IntPtr(unchecked((int)0x80000002));
        internal static readonly IntPtr RootKeyUsers = new IntPtr(unchecked((int)0x80000003));

        public readonly RapiRegistryKey LocalMachine;
        public readonly RapiRegistryKey CurrentUser;
        public readonly RapiRegistryKey ClassesRoot;
        public readonly RapiRegistryKey Users;

        private IRAPISession session;

        internal RapiRegistry(IRAPISession session)
        {
            this.session = session;

            LocalMachine = new RapiRegistryKey(this.session, RootKeyLocalMachine, "HKEY_LOCAL_MACHINE", true, true);
            CurrentUser = new RapiRegistryKey(this.session, RootKeyCurrentUser, "HKEY_CURRENT_USER", true, true);
            ClassesRoot = new RapiRegistryKey(this.session, RootKeyClassesRoot, "HKEY_CLASSES_ROOT", true, true);
            Users = new RapiRegistryKey(this.session, RootKeyUsers, "HKEY_USERS", true, true);
        }
    }
}
