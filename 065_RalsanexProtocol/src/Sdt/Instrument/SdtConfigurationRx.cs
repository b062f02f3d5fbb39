/*
 * Wraps an interop ISdtConfigurationRx object. Layer, trigger, timing and measurement mode
 * properties read and write straight through to the COM object, and each GetAvailable method wraps
 * the returned interop list in a new managed list per call. Instances come from the factory
 * through GetInstance, with or without a port number, and are wrapped in an event proxy bound to
 * the factory's Instrument.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

// Ignore missing XML comments
#pragma warning disable 1591

namespace Ralsanex.Protocol.Sdt.Instrument
{
	public class SdtConfigurationRx : BaseObject, ISdtConfigurationRx
	{
		private readonly ISdtConfigurationRx comObject;

		#region Constructors
		/// <summary>
		/// Throws InvalidCastException unless the object implements both ISdtConfigurationRx and
		/// IBaseObject.
		/// </summary>
		internal SdtConfigurationRx(object comObject)
			: base((IBaseObject)(ISdtConfigurationRx)comObject)
		{
			this.comObject = (ISdtConfigurationRx)comObject;
		}

		internal SdtConfigurationRx(ISdtConfigurationRx comObject)
			: base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}
		#endregion

		/// <summary>
		/// Converts the raw UInt32 into a FilterPortNumber and forwards to the overload below, so
		/// both give the same result.
		/// </summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
		public static SdtConfigurationRx GetInstance(UInt32 portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}

		public static SdtConfigurationRx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			SdtConfigurationRx scr = factoryProvider.InterfaceFactory.GetSdtConfigurationRx(portNumber) as SdtConfigurationRx;
			return WrapBaseObjectInEventProxy<SdtConfigurationRx>(scr, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Same as the port overload, but asks the factory without a port number.
		/// </summary>
		public static SdtConfigurationRx GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			SdtConfigurationRx scr = factoryProvider.InterfaceFactory.GetSdtConfigurationRx() as SdtConfigurationRx;
			return WrapBaseObjectInEventProxy<SdtConfigurationRx>(scr, factoryProvider.InterfaceFactory.Instrument);
		}

		#region ISdtConfigurationRx Implementation
		/// <summary>
		/// Each call fetches a fresh interop list and wraps it; results are not cached.
		/// </summary>
		public ComSdtLayerList GetAvailableLayers()
		{
			return new SdtLayerList(this.comObject.GetAvailableLayers());
		}

		public ComSdtTriggerList GetAvailableTriggers()
		{
			return new SdtTriggerList(this.comObject.GetAvailableTriggers());
		}

		public ComSdtMeasurementModeList GetAvailableMeasurementModes()
		{
			return new SdtMeasurementModeList(this.comObject.GetAvailableMeasurementModes());
		}

		/// <summary>
		/// Values pass to the COM object unchanged; no range check is done on this side.
		/// </summary>
		public ESdtLayer Layer
		{
			get
			{
				return this.comObject.Layer;
			}
			set
			{
				this.comObject.Layer = value;
			}
		}

		public Int32 NoDefectTime
		{
			get
			{
				return this.comObject.NoDefectTime;
			}
			set
			{
				this.comObject.NoDefectTime = value;
			}
		}

		public Int32 TestPeriod
		{
			get
			{
				return this.comObject.TestPeriod;
			}
			set
			{
				this.comObject.TestPeriod = value;
			}
		}

		public ESdtTrigger Trigger
		{
			get
			{
				return this.comObject.Trigger;
			}
			set
			{
				this.comObject.Trigger = value;
			}
		}

		public String ActiveDataPath
		{
			get
			{
				return this.comObject.ActiveDataPath;
			}
		}

		public Int32 NoTrafficTime
		{
			get
			{
				return this.comObject.NoTrafficTime;
			}
			set
			{
				this.comObject.NoTrafficTime = value;
			}
		}

		public ESdtMeasurementMode MeasurementMode
		{
			get
			{
				return this.comObject.MeasurementMode;
			}
			set
			{
				this.comObject.MeasurementMode = value;
			}
		}
		#endregion
	}
}
