/*
 * Bit flags, one bit each, combinable; zero sets none.
 */
using System;

namespace Ralsanex.Mxp.Module.Oltsx
{
    [Flags]
    public enum OutputFields
    {
        Unspecified = 0x0,
        Database = 0x01,
        Client = 0x2,
        Internal = 0x4,
        RawValue = 0x8
    }
}
