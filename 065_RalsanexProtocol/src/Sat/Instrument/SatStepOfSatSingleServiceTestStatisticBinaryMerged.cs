/*
 * Wraps an ISatStepOfSatSingleServiceTestStatisticBinaryMerged object: it passes the object to
 * BaseObject and keeps a typed reference for the byte array call. GetInstance asks the factory for
 * the object by port and service number. It then hands the object to WrapBaseObjectInEventProxy
 * together with the factory's Instrument.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{
    /// <summary>
    /// Provides data for the SatStepOfSatSingleServiceTestStatisticBinaryMerged object
    /// </summary>
    /// <version>2.11.0</version>
    /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/SatStepOfSatSingleServiceTestStatisticBinaryMergedMembers/class[@name="SatStepOfSatSingleServiceTestStatisticBinaryMerged"]/*' />	
	public class SatStepOfSatSingleServiceTestStatisticBinaryMerged : BaseObject, ISatStepOfSatSingleServiceTestStatisticBinaryMerged
	{
		/// <summary>
		/// This is a typed reference to the same object given to the base, and GetByteArray uses
		/// it.
		/// </summary>
		private readonly ISatStepOfSatSingleServiceTestStatisticBinaryMerged comObject;
        internal SatStepOfSatSingleServiceTestStatisticBinaryMerged(ISatStepOfSatSingleServiceTestStatisticBinaryMerged comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

        /// <summary>
        /// This constructor takes an untyped object and casts it to the statistic interface and
        /// then to IBaseObject. An object that does not implement the interface throws
        /// InvalidCastException before the base constructor runs.
        /// </summary>
        internal SatStepOfSatSingleServiceTestStatisticBinaryMerged(object comObject) : base((IBaseObject)(ISatStepOfSatSingleServiceTestStatisticBinaryMerged)comObject)
		{    
			this.comObject = (ISatStepOfSatSingleServiceTestStatisticBinaryMerged)comObject;
        }

        /// <include file='Code_Comments.xml' path='ComLib/Code_Comments/GetInstance/method[@name="GetInstance"]/*' />
        /// <version>2.26</version>
        public static SatStepOfSatSingleServiceTestStatisticBinaryMerged GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider, FilterServiceNumber serviceNumber)
        {
            // The as cast yields null instead of throwing when the factory returns some other
            // type, and that null is passed on to the proxy wrapper.
            SatStepOfSatSingleServiceTestStatisticBinaryMerged obj = factoryProvider.InterfaceFactory.GetSatStepOfSatSingleServiceTestStatisticBinaryMerged(portNumber, serviceNumber) as SatStepOfSatSingleServiceTestStatisticBinaryMerged;
            return WrapBaseObjectInEventProxy<SatStepOfSatSingleServiceTestStatisticBinaryMerged>(obj, factoryProvider.InterfaceFactory.Instrument);
        }

		#region ISatStepOfSatSingleServiceTestStatisticBinaryMerged Members

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/SatStepOfSatSingleServiceTestStatisticBinaryMergedMembers/method[@name="GetByteArray"]/*' />
        /// <version>2.11.0</version>
		public byte[] GetByteArray()
		{
            // The bytes come straight from the wrapped object on each call, with no copy kept
            // here.
            return this.comObject.GetByteArray();
        }

		#endregion
	}
}
