using System;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary>
	/// Implementation pritalia the RFC2544FrameLossStatisticList object.
	/// </summary>
	public class Rfc2544FrameLossStatisticList
	: Ralsanex.Protocol.Design.Instrument.BaseObject
	, Interop.IRFC2544FrameLossStatisticList
	{
		// BaseObject interface
		private readonly Interop.IRFC2544FrameLossStatisticList comObject;


		/// <summary>
		/// The private default constructor that avoids that the object be instantiated by the user.
		/// </summary>
		internal Rfc2544FrameLossStatisticList (object comObject)
		: base((Interop.IBaseObject) (Interop.IRFC2544FrameLossStatisticList) comObject)
		{
			// A COM object that does not implement the frame-loss list interface fails on this
			// cast with InvalidCastException.
			this.comObject = (Interop.IRFC2544FrameLossStatisticList) comObject;
		}
		/// <summary>
		/// The private default constructor that avoids that the object be instantiated by the user.
		/// </summary>
		internal Rfc2544FrameLossStatisticList (Interop.IRFC2544FrameLossStatisticList comObject)
		: base((Interop.IBaseObject) comObject)
		{
			this.comObject = comObject;
		}


		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		public static Rfc2544FrameLossStatisticList GetInstance(Ralsanex.Protocol.Design.Instrument.FilterFlowNumber flowNumber,  Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber,  Ralsanex.Protocol.Design.Instrument.ProtocolInstrument instrument)
		{
			// The "as" cast gives null when the factory returns another type. Unlike the latency
			// statistic, this overload takes the instrument directly rather than a factory
			// provider.
			Rfc2544FrameLossStatisticList comObject = instrument.InterfaceFactory.GetRfc2544FrameLossStatisticList(flowNumber, frameSizeNumber) as Rfc2544FrameLossStatisticList;
			return WrapBaseObjectInEventProxy<Rfc2544FrameLossStatisticList>(comObject, instrument);
		}
		/// <summary>
		/// Return an instance of this object.
		/// </summary>
		public static Rfc2544FrameLossStatisticList GetInstance(Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber,  Ralsanex.Protocol.Design.Instrument.ProtocolInstrument instrument)
		{
			Rfc2544FrameLossStatisticList comObject = instrument.InterfaceFactory.GetRfc2544FrameLossStatisticList(frameSizeNumber) as Rfc2544FrameLossStatisticList;
			return WrapBaseObjectInEventProxy<Rfc2544FrameLossStatisticList>(comObject, instrument);
		}


		/// <summary>
		/// Return the values for each step in this stream RFC 2544 frame loss test.
		/// </summary>
		public Interop.ComRFC2544FrameLossStatisticElem GetStep(System.Int32 stepIdx)
		{
			// Each call wraps the returned step in a new Rfc2544FrameLossStatisticElem. The COM
			// object interprets stepIdx and alone decides what is valid.
			return new Rfc2544FrameLossStatisticElem(this.comObject.GetStep(stepIdx));
		}
		/// <summary>
		/// Return the number of test step in the RFC 2544 frame loss test.
		/// </summary>
		public System.Int32 StepCount
		{
			get
			{
				return this.comObject.StepCount;
			}
		}
		/// <summary>
		/// Use to be notified of RFC 2544 frame loss step results.
		/// </summary>
		public void RegisterStepNotif(System.Int32 stepIdx)
		{
			// Registration is per step index, so each RegisterStepNotif should be paired with an
			// UnregisterStepNotif for the same index.
			this.comObject.RegisterStepNotif(stepIdx);
		}
		/// <summary>
		/// Don't be notified anymore of a RFC 2544 frame loss step.
		/// </summary>
		public void UnregisterStepNotif(System.Int32 stepIdx)
		{
			this.comObject.UnregisterStepNotif(stepIdx);
		}
	}
}
