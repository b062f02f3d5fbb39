/*
 * Gives access to the registry of the device behind one IRAPISession through four predefined root
 * keys. The constructor builds each root as a RapiRegistryKey from the shared session, a fixed
 * root handle value and its HKEY_ name. The nested enums hold key-disposition and registry-option
 * values for internal use.
 */
using System;
using Ralsanex.Rapi;

namespace Ralsanex.Selnerix.Rapi
{
    [MtaContext]
    public sealed class RapiRegistry : ContextBoundObject
    {
        /// <summary>
        /// None is the zero value, separate from the two outcomes documented below.
        /// </summary>
        internal enum KeyDisposition
        {
            None,
            /// <summary>Created a new key.</summary>
            CreatedNewKey,
            /// <summary>Opened an existing key.</summary>
            OpenedExistingKey,
        }

        /// <summary>
        /// Marked as flags: values other than NonVolatile can be combined with bitwise OR.
        /// </summary>
        [Flags]
        internal enum RegOptions
        {
            /// <summary>Non volatile</summary>
            NonVolatile = 0,
            /// <summary>Discarded when the session is closed.</summary>
            Volatile = 0x00000001,
            /// <summary>Windows CE only</summary>
            CreateLink = 0x00000002,
            /// <summary>Windows CE only</summary>
            BackupRestore = 0x00000004,
            /// <summary>Windows CE only</summary>
            OpenLink = 0x00000008,
        }

        /// <summary>
        /// Each is built from an unchecked int cast, so in a 64-bit process the IntPtr holds the
        /// sign-extended value; for example, 0x80000002 becomes 0xFFFFFFFF80000002.
        /// </summary>
        internal static readonly IntPtr RootKeyClassesRoot = new IntPtr(unchecked((int)0x80000000));
        internal static readonly IntPtr RootKeyCurrentUser = new IntPtr(unchecked((int)0x80000001));
        internal static readonly IntPtr RootKeyLocalMachine = new IntPtr(unchecked((int)0x80000002));
        internal static readonly IntPtr RootKeyUsers = new IntPtr(unchecked((int)0x80000003));

        public readonly RapiRegistryKey LocalMachine;

        public readonly RapiRegistryKey CurrentUser;

        public readonly RapiRegistryKey ClassesRoot;

        public readonly RapiRegistryKey Users;

        private readonly IRAPISession session;

        internal RapiRegistry(IRAPISession session)
        {
            this.session = session;

            // All four root keys are created here when the object is constructed, and each shares
            // the same session instance.
            this.LocalMachine = new RapiRegistryKey(this.session, RapiRegistry.RootKeyLocalMachine, "HKEY_LOCAL_MACHINE", true, true);
            this.CurrentUser = new RapiRegistryKey(this.session, RapiRegistry.RootKeyCurrentUser, "HKEY_CURRENT_USER", true, true);
            this.ClassesRoot = new RapiRegistryKey(this.session, RapiRegistry.RootKeyClassesRoot, "HKEY_CLASSES_ROOT", true, true);
            this.Users = new RapiRegistryKey(this.session, RapiRegistry.RootKeyUsers, "HKEY_USERS", true, true);
        }
    }
}
