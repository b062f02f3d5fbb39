/*
 * Wraps an interop RSC view statistic object, handing it to BaseObject as IBaseObject and keeping
 * the typed reference for property reads. The GetInstance overloads ask the factory for the
 * object, downcast the result with as, and pass it with the factory's instrument to
 * BaseObject.WrapBaseObjectInEventProxy; ConnectionStatus and RemoteConnectionType read straight
 * through to the interop object.
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	public class RscViewStatistic : BaseObject, Instr.IRscViewStatistic
	{
		readonly Instr.IRscViewStatistic comObject;

        internal RscViewStatistic(Instr.IRscViewStatistic comObject):
			base( (Instr.IBaseObject)comObject )
        {
			this.comObject = comObject;
        }
		
        /// <summary>
        /// Accepts an untyped object; if it does not implement IRscViewStatistic, the cast in the
        /// base call throws InvalidCastException before the body runs.
        /// </summary>
        internal RscViewStatistic(object comObject):
			base( (Instr.IBaseObject)(Instr.IRscViewStatistic)comObject )
		{
			this.comObject = (Instr.IRscViewStatistic)comObject;
		}

        public static RscViewStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            // The as cast yields null when the factory returns something other than a
            // RscViewStatistic.
            RscViewStatistic rscViewStatistic = factoryProvider.InterfaceFactory.GetRscViewStatistic () as RscViewStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<RscViewStatistic>(rscViewStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        [Obsolete("Should use GetInstance(FilterPortNumber rscPortNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
        public static RscViewStatistic GetInstance(uint rscPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // Converts the raw port number into a FilterPortNumber and uses the newer overload.
            return GetInstance(new FilterPortNumber(rscPortNumber),factoryProvider);
        }
		
		/// <summary>
		/// Gets an instance of the IRscViewStatistic interface for the specified port.
		/// </summary>
		/// <param name="portNumber">Filter port identity.</param>
		/// <param name="factoryProvider">IInterfaceFactoryProvider object.</param>
		/// <returns>RscViewStatistic object.</returns>
		public static RscViewStatistic GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider)
        {
            RscViewStatistic rscViewStatistic = factoryProvider.InterfaceFactory.GetRscViewStatistic(portNumber) as RscViewStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<RscViewStatistic>(rscViewStatistic, factoryProvider.InterfaceFactory.Instrument);
        }

        public Instr.ComRscRemoteDescriptorList Remotes
        {
            // Builds a new RscRemoteDescriptorList on each read, so two reads return different
            // objects.
            get { return new RscRemoteDescriptorList((Instr.IRscRemoteDescriptorList)this.comObject.Remotes); }
        }

        public bool ConnectionStatus
        {
            get { return this.comObject.ConnectionStatus; }
        }

        public Instr.ERemoteConnectionType RemoteConnectionType
        {
            get { return this.comObject.RemoteConnectionType; }
        }
	}
}
