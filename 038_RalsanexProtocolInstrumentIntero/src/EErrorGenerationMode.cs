/*
 * Selects manual (0, the default) or automated (1) error generation, exposed to COM under a fixed
 * Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("DADC9125-0C14-4662-B87E-D9901564DEBA")]
    public enum EErrorGenerationMode
    {
        ErrorGenerationModeManual = 0,
        ErrorGenerationModeAutomated = 1
    }
}
