/*
 * Copies test-mode integers from a COM list into a managed IntList, then calls
 * ComObjectRelease.Release on the source until it returns zero.
 */
using System;
using System.Runtime.InteropServices;


using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Interop = Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// A list of test modes by instrument they apply to.
	/// </summary>
	public class TestModeList : Ralsanex.Protocol.Design.Instrument.IntList, Interop.ComTestModeList
	{
		public TestModeList( Interop.ITestModeList listToCopy )
			: base( listToCopy.Count )
		{
			for ( int i = 1; i <= listToCopy.Count; i++ )
			{
				// Reads item i from the one-based COM list into slot i - 1 of the base list, which
				// was sized to Count before this loop runs.
				SetValue( i - 1, listToCopy[ i ] );
			}
			
			while ( 0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) ) ;
		}
	}
}
