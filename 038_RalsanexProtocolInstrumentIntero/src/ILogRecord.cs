using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A LogRecord record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("11A2F035-AC46-54E7-8311-1159B516CBE5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ILogRecord
	{
		[DispId(1)]
		string Source
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		string Field
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		object Count
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(4)]
		double Rate
		{
			[DispId(4)]
			get;
		}

		[DispId(5)]
		int Identifier
		{
			[DispId(5)]
			get;
		}

		[DispId(6)]
		int Time
		{
			[DispId(6)]
			get;
		}

		[DispId(7)]
		int Duration
		{
			[DispId(7)]
			get;
		}

		[DispId(8)]
		ELogRecordType Type
		{
			[DispId(8)]
			get;
		}

		[DispId(9)]
		EAlarmState Status
		{
			[DispId(9)]
			get;
		}

		[DispId(10)]
		string Details
		{
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(11)]
		string Description
		{
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
