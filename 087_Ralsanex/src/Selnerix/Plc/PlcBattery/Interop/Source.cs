/*
 * COM interop declarations for a battery component: an event sink that relays the four
 * `_IBatteryEvents` callbacks to delegate fields, a collection interface and coclass whose
 * enumerator is marshaled to a .NET `IEnumerator`, and power-state flag constants. When the COM
 * source raises an event on the sink, the matching delegate runs if one is assigned; otherwise the
 * call does nothing. `m_dwCookie` starts at zero, and nothing in this file changes it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Ralsanex.Selnerix.Plc.PlcBattery.Interop
{
	/// <summary>
	/// `ClassInterfaceType.None` means COM sees only the implemented `_IBatteryEvents` interface,
	/// with no generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IBatteryEvents_SinkHelper : _IBatteryEvents
	{
		public _IBatteryEvents_DeviceChangeEventHandler m_DeviceChangeDelegate;

		public _IBatteryEvents_EstimatedTimeChangeEventHandler m_EstimatedTimeChangeDelegate;

		public _IBatteryEvents_CurrentCapacityChangeEventHandler m_CurrentCapacityChangeDelegate;

		public _IBatteryEvents_ACLineStatusChangeEventHandler m_ACLineStatusChangeDelegate;

		public int m_dwCookie;

		public void DeviceChange()
		{
			// Without this null check, an event with no subscriber would throw
			// `NullReferenceException` back into the COM caller, so such events are dropped
			// instead.
			if (m_DeviceChangeDelegate != null)
			{
				m_DeviceChangeDelegate();
			}
		}

		public void EstimatedTimeChange(int seconds)
		{
			if (m_EstimatedTimeChangeDelegate != null)
			{
				m_EstimatedTimeChangeDelegate(seconds);
			}
		}

		public void CurrentCapacityChange(int percent)
		{
			if (m_CurrentCapacityChangeDelegate != null)
			{
				m_CurrentCapacityChangeDelegate(percent);
			}
		}

		public void ACLineStatusChange(bool acLineIn)
		{
			if (m_ACLineStatusChangeDelegate != null)
			{
				m_ACLineStatusChangeDelegate(acLineIn);
			}
		}

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create sinks, and every
		/// sink starts with all delegates null.
		/// </summary>
		internal _IBatteryEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_DeviceChangeDelegate = null;
			m_EstimatedTimeChangeDelegate = null;
			m_CurrentCapacityChangeDelegate = null;
			m_ACLineStatusChangeDelegate = null;
		}
	}
	[Guid("CF02D662-359E-4C73-B747-A284EFBECD74")]
	[ComImport]
	[TypeLibType(4288)]
	public interface IBatteryCollection : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enum id, and the custom marshaler wraps the returned
		/// `IEnumVARIANT` as an `IEnumerator`, which lets `foreach` walk the collection.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
	/// <summary>
	/// Through the `CoClass` attribute, `new BatteryCollection()` in C# creates a
	/// `BatteryCollectionClass`, which shares this Guid.
	/// </summary>
	[Guid("F4B1CC68-6159-4FDA-8A5E-542E3F8C29D7")]
	[CoClass(typeof(BatteryCollectionClass))]
	public interface BatteryCollection : IBatteryCollection, IEnumerable
	{
	}
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(16)]
	[Guid("F4B1CC68-6159-4FDA-8A5E-542E3F8C29D7")]
	[ComImport]
	public class BatteryCollectionClass : IBatteryCollection, BatteryCollection, IEnumerable
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
	[Guid("E82CAD40-F2ED-11D4-8561-00D0B7834D49")]
	public abstract class PlcBatteryModule
	{
		/// <summary>
		/// The values are powers of two, so they combine as bit flags; for example ONLINE|CHARGING
		/// is 1|4 = 5, and UNKNOWN (0) has no bits set.
		/// </summary>
		public const int POWERSTATE_UNKNOWN = 0;

		public const int POWERSTATE_ONLINE = 1;

		public const int POWERSTATE_DISCHARGING = 2;

		public const int POWERSTATE_CHARGING = 4;

		public const int POWERSTATE_CRITICAL = 8;
	}
	/// <summary>
	/// `InterfaceType(2)` makes this a dispatch-only interface, so events arrive by the DispIds
	/// below rather than by member order.
	/// </summary>
	[InterfaceType(2)]
	[TypeLibType(4096)]
	[Guid("CB7A473D-9CFD-40F7-B94F-3965E8A9B7B6")]
	[ComImport]
	public interface _IBatteryEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ACLineStatusChange([In] bool bACLineIn);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CurrentCapacityChange([In] int nPercent);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EstimatedTimeChange([In] int nSeconds);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DeviceChange();
	}
	/// <summary>
	/// These delegates are hidden from COM and serve only as the types of the sink's .NET-side
	/// handler fields.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IBatteryEvents_DeviceChangeEventHandler();
	[ComVisible(false)]
	public delegate void _IBatteryEvents_EstimatedTimeChangeEventHandler([In] int nSeconds);
	[ComVisible(false)]
	public delegate void _IBatteryEvents_CurrentCapacityChangeEventHandler([In] int nPercent);
	[ComVisible(false)]
	public delegate void _IBatteryEvents_ACLineStatusChangeEventHandler([In] bool bACLineIn);
}
