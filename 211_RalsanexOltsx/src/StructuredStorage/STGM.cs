using System;

namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
    // Written from its callers (OltsStorage maps its file mode, access and share to these flags); the values are the
    // structured storage access mode flags.

    /// <summary>
    /// Access, sharing and creation flags of a compound file or of a storage inside it.
    /// </summary>
    [Flags]
    internal enum STGM
    {
        Read = 0x00000000,
        Write = 0x00000001,
        ReadWrite = 0x00000002,
        ShareExclusive = 0x00000010,
        ShareDenyWrite = 0x00000020,
        ShareDenyRead = 0x00000030,
        ShareDenyNone = 0x00000040,
        Create = 0x00001000,
        Transacted = 0x00010000,
    }
}
