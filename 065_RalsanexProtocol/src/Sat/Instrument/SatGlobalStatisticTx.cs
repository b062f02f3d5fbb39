using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{
	/// <summary>
	/// Represents the Sat global statistics for the transmission branch.
	/// </summary>
	public class SatGlobalStatisticTx : BaseObject, ISatGlobalStatisticTx
	{
		/// <summary>
		/// The COM object encapsulated.
		/// </summary>
		private readonly ISatGlobalStatisticTx comObject;

		/// <summary>
		/// Constructs a SatGlobalStatisticTx from a COM object.
		/// </summary>
		/// <param name="comObject">The com object that needs
		/// to be encapsulated</param>
		internal SatGlobalStatisticTx(object comObject) : base(comObject)
		{
			// A cast failure here throws InvalidCastException, so callers must pass an object
			// implementing ISatGlobalStatisticTx.
			this.comObject = (ISatGlobalStatisticTx) comObject;
		}

		/// <summary>
		/// Constructs a SatGlobalStatisticTx from a COM object.
		/// </summary>
		/// <param name="comObject">The com object that needs
		/// to be encapsulated</param>
		internal SatGlobalStatisticTx(ISatGlobalStatisticTx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Gets a managed SatGlobalStatisticTx corresponding to the COM object provided by the Factory
		/// </summary>
		/// <param name="factoryProvider">An interface factory provider.</param>
		/// <returns>An initialized SatGlobalStatisticTx</returns>
		public static SatGlobalStatisticTx GetInstance( IInterfaceFactoryProvider factoryProvider )
		{
			// The "as" cast yields null when the factory returns an object of another type, and
			// that null is handed on to the proxy wrapper.
			SatGlobalStatisticTx satGlobalStatisticTx = factoryProvider.InterfaceFactory.GetSatGlobalStatisticTx() as SatGlobalStatisticTx;
			// The wrapper is bound to the factory's instrument so events raised by that instrument
			// reach this object.
			return WrapBaseObjectInEventProxy<SatGlobalStatisticTx>(satGlobalStatisticTx, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Gets The index of the service currently tested.
		/// </summary>
		/// <returns>The index of the service currently tested</returns>
		public int CurrentService
		{
			// Each getter reads through to the COM object on every call, so values are live and
			// never cached here.
			get { return comObject.CurrentService; }
		}

		/// <summary>
		/// Gets the index of the step for the service currently tested.
		/// </summary>
		/// <returns>The index of the step for the service currently tested</returns>
		public int CurrentStep
		{
			get { return comObject.CurrentStep; }
		}

		/// <summary>
		/// Gets the type of sub test currently running.
		/// </summary>
		/// <returns>the type of sub test currently running</returns>
		public ESatSubTest CurrentSubTest
		{
			get { return comObject.CurrentSubTest; }
		}

		/// <summary>
		/// Gets the global status of the service tests.
		/// </summary>
		/// <returns>the global status of the service tests</returns>
		public ESatGlobalStatus GlobalStatus
		{
			get { return comObject.GlobalStatus; }
		}

		/// <summary>
		/// Gets the single service test completion status.
		/// </summary>
		/// <returns>the single service test completion status.</returns>
		public bool SingleServiceTestCompletionStatus
		{
			// Single and multi service completion are reported separately, so one can be true
			// while the other is still false.
			get { return comObject.SingleServiceTestCompletionStatus; }
		}

		/// <summary>
		/// Gets the multi services test completion status.
		/// </summary>
		/// <returns>the multi services test completion status.</returns>
		public bool MultiServiceTestCompletionStatus
		{
			get { return comObject.MultiServiceTestCompletionStatus; }
		}
	}
}
