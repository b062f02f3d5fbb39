/*
 * Copies every entry of an instrument-supplied frame size list into a local int list, then
 * releases the source object so the copy does not depend on it.
 */
namespace Ralsanex.Protocol.Rfc.Instrument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using KernosPlatform;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Encapsulation of RFC2544FrameSizeDistributionList.
    /// </summary>
    public class Rfc2544FrameSizeDistributionList : IntList, ComRFC2544FrameSizeDistributionList
    {
        /// <summary>
        /// Constructor of <see cref="Rfc2544FrameSizeDistributionList" />
        /// </summary>
        /// <param name="listToCopy">List to copy.</param> 
        public Rfc2544FrameSizeDistributionList(IRFC2544FrameSizeDistributionList listToCopy) : base(listToCopy.Count)
        {
            // The source list is indexed from 1 to Count inclusive, while the local list starts at
            // 0, so with three entries, source index 1 goes to slot 0 and index 3 to slot 2.
            for (int index = 1; index <= listToCopy.Count; index++)
            {
                SetValue(index - 1, listToCopy[index]);
            }

            // Release is called repeatedly until it returns zero, so listToCopy must not be used
            // after this loop.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
            {
            }
        }
    }
}
