/*
 * Reports a failed comparison between the two directions of a bidirectional measurement. It
 * carries one of three kinds of detail: the two lengths, the two wavelength sets, or a link
 * element type that is not allowed. Each detail constructor fills one of those groups, and Message
 * picks its text from whichever group holds data. The details are written to serialization data
 * and read back, so they survive a round trip.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;
using Properties = Ralsanex.Olm.SignalProcessing.Properties;

namespace Ralsanex.Olm.SignalProcessing {
	[Serializable]
	public class BidirectionalAnalysisException : UnableToMeasureException {
		#region Private Variables

		readonly double abLength;
		readonly double baLength;
		readonly double[] abWavelengths;
		readonly double[] baWavelengths;
		/// <summary>
		/// Every constructor except the type one leaves this at the enum default, and Message uses
		/// it only when it differs from Unknown.
		/// </summary>
		readonly LinkElementType notAllowedType;

		#endregion
		#region Constructors

		public BidirectionalAnalysisException() {
		}
		public BidirectionalAnalysisException(string message) : base(message) {
		}
		public BidirectionalAnalysisException(string message, Exception inner) : base(message, inner) {
		}
		/// <summary>
		/// Lengths are in metres. Message treats the pair as present if either value is nonzero, so
		/// two zero lengths fall through to the later checks.
		/// </summary>
		public BidirectionalAnalysisException(double abLength, double baLength) {
			this.abLength = abLength;
			this.baLength = baLength;
		}
		public BidirectionalAnalysisException(double[] abWavelengths, double[] baWavelengths) {
			this.abWavelengths = abWavelengths;
			this.baWavelengths = baWavelengths;
		}
		public BidirectionalAnalysisException(LinkElementType notAllowedType) {
			this.notAllowedType = notAllowedType;
		}
		#endregion

		#region Public Properties

		[Unit(Unit.m)]
		public double ABLength {
			get {return abLength;}
		}
		[Unit(Unit.m)]
		public double BALength {
			get {return baLength;}
		}
		[Unit(Unit.m)]
		public double[] ABWavelengths {
			get {return abWavelengths;}
		}
		[Unit(Unit.m)]
		public double[] BAWavelengths {
			get {return baWavelengths;}
		}
		public LinkElementType NotAllowedType {
			get {
				return notAllowedType;
			}
		}

		#endregion

		#region Serialization

		/// <summary>
		/// A null array gives an empty string instead of throwing, so one missing direction still
		/// yields a message. Otherwise each value is formatted as a Wavelength in the current
		/// culture, and the results are joined with a comma and space.
		/// </summary>
		private static string FormatWavelengths(double[] wavelengths) {
			if(wavelengths == null) {
				return string.Empty;
			}
			return string.Join(", ", Array.ConvertAll(wavelengths, w => new Wavelength(w).ToString(CultureInfo.CurrentCulture)));
		}
		public override string Message {
			get {
				if(DefaultMessage) {
					// The checks run in a fixed order: lengths, then wavelengths, then element
					// type. For example, lengths 0 and 1200 m select the length text because one
					// of them is nonzero.
					if(abLength != 0 || baLength != 0) {
						return string.Format(CultureInfo.CurrentCulture, Properties.Resources.BidirectionalAnalysisExceptionMessageLength,
							new Distance(abLength), new Distance(baLength));
					} else if(abWavelengths != null || baWavelengths != null) {
						return string.Format(CultureInfo.CurrentCulture, Properties.Resources.BidirectionalAnalysisExceptionMessageWavelengths,
							FormatWavelengths(abWavelengths), FormatWavelengths(baWavelengths));
					} else if(notAllowedType != LinkElementType.Unknown) {
						return string.Format(CultureInfo.CurrentCulture, Properties.Resources.BidirectionalAnalysisExceptionMessageNotAllowedType,
							notAllowedType);
					} else {
						return(Properties.Resources.BidirectionalAnalysisExceptionMessage);
					}
				} else {
					// When the base class does not report DefaultMessage, the supplied message
					// text is returned unchanged.
					return(base.Message);
				}
			}
		}
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
		[CLSCompliant(false)]
		protected BidirectionalAnalysisException(ISerializationInfo info, StreamingContext context) : base(info, context) {
			if(info == null) {
				throw new ArgumentNullException("info");
			}
			// Values are read in the order they were written. If one entry is missing, the
			// SerializationException is swallowed, so fields read before it keep their values and
			// the rest stay at their defaults.
			try {
				abLength = info.GetDouble("abLength");
				baLength = info.GetDouble("baLength");
				abWavelengths = (double[])info.GetValue("abWavelengths", typeof(double[]));
				baWavelengths = (double[])info.GetValue("baWavelengths", typeof(double[]));
				notAllowedType = (LinkElementType)info.GetInt32("notAllowedType");
			} catch(SerializationException) {
			}
		}
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if(info == null) {
				throw new ArgumentNullException("info");
			}
			// Base data is stored first so the base deserializing constructor finds its entries.
			// The enum is stored as an int to match the GetInt32 call on reading.
			base.GetObjectData(info, context);
			info.AddValue("abLength", abLength);
			info.AddValue("baLength", baLength);
			info.AddValue("abWavelengths", abWavelengths);
			info.AddValue("baWavelengths", baWavelengths);
			info.AddValue("notAllowedType", (int)notAllowedType);
		}
		/// <summary>
		/// Adapts the standard SerializationInfo to the wrapper interface, so both serialization
		/// paths share one reading constructor.
		/// </summary>
		protected BidirectionalAnalysisException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		#endregion
	}
}
