/*
 * Copies a COM wavelength list into this IntList, source item i to slot i-1, then releases the COM
 * object until its count reaches zero.
 */
#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class LaserWavelengthList : IntList, Interop.ComLaserWavelengthList
	{
		public LaserWavelengthList(Interop.ILaserWavelengthList listToCopy):base(listToCopy.Count)
		{
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0);
		}
	}
}
