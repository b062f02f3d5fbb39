using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Stream.Instrument
{
  /// <summary>
  /// This object stores the list of Ipv4OverheadTosReservedBit values
  /// </summary>
  public class Ipv4OverheadTosReservedBitList : Ralsanex.Protocol.Design.Instrument.IntList, ComIpv4OverheadTosReservedBitList
	{		
		#region Constructors

		/// <summary>
		/// Implementor has specified an interop instance type to create the enumerated object.  
		/// </summary>
		/// <param name="listToCopy">This object is of type instance supplied carries the values for the enumerated types.</param>
		public Ipv4OverheadTosReservedBitList(IIpv4OverheadTosReservedBitList listToCopy) : base(listToCopy.Count)
		{
			// The COM list is indexed from 1 while the base list is indexed from 0, so COM item i
			// goes to slot i - 1.
			int i = 1;
			while (i <= listToCopy.Count)
			{
				SetValue(i-1, listToCopy[i]);
				i++;
			}
			// ensure the proxy is not hanging around
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy)  != 0){}
		}
		#endregion
	}
}
