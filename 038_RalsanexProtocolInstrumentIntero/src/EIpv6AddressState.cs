/*
 * IPv6 address state as one restricted enum holding two sequences: stateless autoconfiguration
 * states 0 to 4, then Dad states 5 to 8, each with its own Undefined.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("0F2173AB-2303-4E31-BA55-76CD98FD7A5D")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpv6AddressState { 
        StatelessAutoconfigurationStateUndefined = 0, 

        StatelessAutoconfigurationStateGenerating = 1, 

        StatelessAutoconfigurationStateSuccessful = 2, 

        StatelessAutoconfigurationStateDuplicationDetected = 3, 

        StatelessAutoconfigurationStateFailed = 4,
        
        /// <summary>
        /// Dad values start at 5, so a check for Undefined must pick the right one, 0 or 5.
        /// </summary>
        DadStateUndefined = 5,

        DadStateChecking = 6,

        DadStateNoDuplication = 7,

        DadStateDuplicationDetected = 8
    }

    #endregion
}
