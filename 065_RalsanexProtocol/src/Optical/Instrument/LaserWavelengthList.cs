/*
 * Copies a laser wavelength list interface into a local integer list and then releases the source.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Optical.Instrument
{
    public class LaserWavelengthList : IntList, ILaserWavelengthList
    {
        #region Constructors

		public LaserWavelengthList(ILaserWavelengthList listToCopy)
            : base(listToCopy.Count)
		{
			// Positions 1 to Count in the source become positions 0 to Count minus 1 in the copy.
			// For example, Count 2 fills slots 0 and 1.
			for(int i = 1; i <= listToCopy.Count; i++)
			{
				this.SetValue(i-1, listToCopy[i]);
			}

            // Release repeats until it returns zero. Reads from the source are finished before
            // this loop starts.
            do
            {
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}

		#endregion
    }
}
