/*
 * Two architectures: ApsLinearArchitecture1Plus1 is zero and so is the default for an unset value.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("4610EB1E-ADBB-448D-971B-FDA3CF7F4002")]
    public enum EApsLinearArchitecture
    {
        ApsLinearArchitecture1ToN = 1,
        ApsLinearArchitecture1Plus1 = 0
    }
}
