/*
 * Eight operation modes numbered 0 to 7, with each name suffix equal to its value. Casting an int
 * from 0 to 7 gives the mode of that suffix, and zero is the default.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("F0FBE8C3-4E11-4805-913F-DDA9948E9949")]
    public enum EApsLinearOperationMode
    {
        ApsLinearOperationMode_0 = 0,
        ApsLinearOperationMode_1 = 1,
        ApsLinearOperationMode_2 = 2,
        ApsLinearOperationMode_3 = 3,
        ApsLinearOperationMode_4 = 4,
        ApsLinearOperationMode_5 = 5,
        ApsLinearOperationMode_6 = 6,
        ApsLinearOperationMode_7 = 7
    }
}
