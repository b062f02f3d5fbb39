/*
 * Wraps a remote loopback configuration interface object. Instances come from an interface factory
 * and are passed with the instrument to WrapBaseObjectInEventProxy. They then forward LoopUp,
 * LoopDown and RemoteLoopbackStatus to the held comObject.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	public class RemoteLoopbackConfiguration : BaseConfiguration, IRemoteLoopbackConfig
	{
		readonly IRemoteLoopbackConfig comObject;

		internal RemoteLoopbackConfiguration(IRemoteLoopbackConfig comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Throws InvalidCastException if the object does not implement IRemoteLoopbackConfig.
		/// </summary>
		internal RemoteLoopbackConfiguration(object comObject)
			: base(comObject)
		{
			this.comObject = (IRemoteLoopbackConfig)comObject;
		}
		public static RemoteLoopbackConfiguration GetInstance(
			ProtocolInstrument instrument)
		{
			// The as cast yields null when the factory returns some other type, and that null is
			// what gets passed to the wrapper.
			RemoteLoopbackConfiguration newInstance =
			   instrument.InterfaceFactory.
			   GetRemoteLoopbackConfiguration() as RemoteLoopbackConfiguration;
			return WrapBaseObjectInEventProxy<RemoteLoopbackConfiguration>(newInstance, instrument);
		}

		[Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
		public static RemoteLoopbackConfiguration GetInstance(uint portNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			// Wraps the raw port number in a FilterPortNumber and uses the overload below.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}


		public static RemoteLoopbackConfiguration GetInstance(FilterPortNumber portNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			RemoteLoopbackConfiguration newInstance =
			   factoryProvider.InterfaceFactory.GetRemoteLoopbackConfiguration(
			   portNumber) as RemoteLoopbackConfiguration;
			return WrapBaseObjectInEventProxy<RemoteLoopbackConfiguration>(newInstance,
			   factoryProvider.InterfaceFactory.Instrument);
		}


		/// <summary>
		/// Passes the address text through unchanged; no format check happens here.
		/// </summary>
		public void LoopDown(string remoteIpAddress)
		{
			comObject.LoopDown(remoteIpAddress);
		}

		public void LoopUp(string remoteIpAddress)
		{
			comObject.LoopUp(remoteIpAddress);
		}

		public bool RemoteLoopbackStatus
		{
			get { return comObject.RemoteLoopbackStatus; }
		}
	}
}
