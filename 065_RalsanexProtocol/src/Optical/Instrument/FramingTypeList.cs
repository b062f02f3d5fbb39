/*
 * Copies framing-type integers from a COM list into a managed IntList, then calls
 * ComObjectRelease.Release on the source until it returns zero.
 */
using System;
using System.Runtime.InteropServices;

using Interop = Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Optical.Instrument
{
	/// <summary>
	/// This list contains framing types that have been previously configured.
	/// </summary>
	public class FramingTypeList : Ralsanex.Protocol.Design.Instrument.IntList, Interop.ComFramingTypeList
	{
		public FramingTypeList( Interop.IFramingTypeList listToCopy )
			: base( listToCopy.Count )
		{
			for ( int i = 1; i <= listToCopy.Count; i++ )
			{
				// The source is read one-based and stored zero-based, so a Count of 3 fills slots
				// 0 to 2.
				SetValue( i - 1, listToCopy[ i ] );
			}
			
			while ( 0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) ) ;
		}
	}
}
