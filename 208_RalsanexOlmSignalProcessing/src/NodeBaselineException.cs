/*
 * Reports why a node baseline cannot be used, as an UnableToMeasureException. Each specific
 * constructor stores one kind of detail: the null flag, a wavelength pair, missing trace names, a
 * baseline status or an element type. It then passes a key naming that detail to AddMessageKey.
 * Message turns whichever detail is set into localized text. GetObjectData and the serialization
 * constructors write and read the same six named keys, so the detail survives a round trip.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.SignalProcessing.Properties;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
	[Serializable]
	public class NodeBaselineException : UnableToMeasureException
	{
		readonly bool shouldNotBeNull;
		readonly double configWavelength;
		readonly double targetWavelength;
		readonly string[] requiredTraces;
		readonly RbsTraceStatus baselineStatus;
		readonly LinkElementType elementType;

		[CLSCompliant(false)]
		protected NodeBaselineException(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// All reads share one try block, so a SerializationException from one read skips every
			// read after it. For example, if "requiredTraces" is absent, baselineStatus and
			// elementType also stay at their defaults, yet the exception still constructs.
			try
			{
				shouldNotBeNull = info.GetBoolean("shouldNotBeNull");
				configWavelength = info.GetDouble("configWavelength");
				targetWavelength = info.GetDouble("targetWavelength");
				requiredTraces = (string[])info.GetValue("requiredTraces", typeof(string[]));
				// Enums travel as Int32 values, matching the casts in GetObjectData. The key
				// strings on both sides must stay identical.
				baselineStatus = (RbsTraceStatus)info.GetInt32("baselineStatus");
				elementType = (LinkElementType)info.GetInt32("elementType");
			}
			catch (SerializationException) // info fields may be missing?
			{}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			base.GetObjectData(info, context);

			info.AddValue("shouldNotBeNull", shouldNotBeNull);
			info.AddValue("configWavelength", configWavelength);
			info.AddValue("targetWavelength", targetWavelength);
			info.AddValue("requiredTraces", requiredTraces);
			info.AddValue("baselineStatus", (int)baselineStatus);
			info.AddValue("elementType", (int)elementType);
		}

		/// <summary>
		/// This is the standard serialization constructor. It wraps the runtime SerializationInfo
		/// so that both construction paths use the reading code above.
		/// </summary>
		protected NodeBaselineException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{}

		public bool ShouldNotBeNull { get { return shouldNotBeNull; } }

		/// <summary>
		/// The value is held in metres, and Message multiplies it by 1e9 to show nanometres.
		/// </summary>
		[Unit(Unit.m)]
		public double ConfigWavelength { get { return configWavelength; } }

		[Unit(Unit.m)]
		public double TargetWavelength { get { return targetWavelength; } }

		public string[] RequiredTraces { get { return requiredTraces; } }

		public RbsTraceStatus BaselineStatus
		{
			get { return baselineStatus; }
		}

		public LinkElementType ElementType
		{
			get { return elementType; }
		}

		public NodeBaselineException()
		{}

		public NodeBaselineException(RbsTraceStatus baselineStatus)
		{
			this.baselineStatus = baselineStatus;

			AddMessageKey(this, "baselineStatus");
		}

		public NodeBaselineException(string message)
			: base(message)
		{}

		public NodeBaselineException(string message, Exception inner)
			: base(message, inner)
		{}

		public NodeBaselineException(bool shouldNotBeNull)
		{
			this.shouldNotBeNull = shouldNotBeNull;

			AddMessageKey(this, "shouldNotBeNull");
		}

		/// <summary>
		/// Both wavelengths are stored, but only "configWavelength" is passed as the key. Message
		/// selects the wavelength text if either value is non-zero.
		/// </summary>
		public NodeBaselineException(double configWavelength, double targetWavelength)
		{
			this.configWavelength = configWavelength;
			this.targetWavelength = targetWavelength;

			AddMessageKey(this, "configWavelength");
		}

		public NodeBaselineException(string[] requiredTraces)
		{
			this.requiredTraces = requiredTraces;

			AddMessageKey(this, "requiredTraces");
		}

		public NodeBaselineException(LinkElementType elementType)
		{
			this.elementType = elementType;

			AddMessageKey(this, "elementType");
		}

		/// <summary>
		/// When DefaultMessage holds, the first matching detail wins, in this order: null flag, any
		/// non-zero wavelength, non-null trace list, non-default status, Splitter element type, and
		/// finally the generic text. An instance built with any element type other than Splitter
		/// therefore falls through to the generic text.
		/// </summary>
		public override string Message
		{
			get
			{
				if (!DefaultMessage)
					return base.Message;

				if (shouldNotBeNull)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeBaselineExceptionNull);
				}

				if (configWavelength != 0 || targetWavelength != 0)
				{
					// For example, a config wavelength of 1.31e-6 m is passed to the format as
					// 1310, so the resource text receives nanometres in its two slots.
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeBaselineExceptionWavelength,
						configWavelength*1e9, targetWavelength*1e9);
				}

				// Only null is tested, so an empty array still selects the missing-traces text.
				if (requiredTraces != null)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeBaselineExceptionMissingTraces);
				}

				if (baselineStatus != default(RbsTraceStatus))
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeBaselineExceptionObsolete);
				}

				if (elementType == LinkElementType.Splitter)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeBaselineExceptionSplitter);
				}

				return string.Format(
					CultureInfo.CurrentCulture,
					Resources.NodeBaselineException);
			}
		}
	}
}
