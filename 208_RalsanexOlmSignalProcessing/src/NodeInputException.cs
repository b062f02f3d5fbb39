/*
 * Reports why the input for a node measurement is unusable, as an UnableToMeasureException. Each
 * specific constructor records one detail: the P2P flag, a wavelength with or without the
 * TEC-absent flag, trace attribute names, an Hrd or a link element collection. It then passes a
 * key to AddMessageKey. Message maps the first detail that is set to a localized text.
 * GetObjectData and the serialization constructors carry all six fields under named keys.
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
	public class NodeInputException : UnableToMeasureException
	{
		readonly bool isP2P;
		readonly double wavelength;
		readonly bool isTecAbsent;

		readonly string[] traceAttributes;
		readonly Hrd hrd;

		readonly LinkElementCollection linkElements;

		[CLSCompliant(false)]
		protected NodeInputException(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// One try block covers every read, so a SerializationException stops the remaining
			// reads. Because isTecAbsent is read last, a missing "linkElements" leaves isTecAbsent
			// false even when it was written as true.
			try
			{
				isP2P = info.GetBoolean("isP2P");
				wavelength = info.GetDouble("wavelength");

				traceAttributes = (string[])info.GetValue("traceAttributes", typeof(string[]));
				hrd = (Hrd)info.GetValue("hrd", typeof(Hrd));

				linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
				isTecAbsent = info.GetBoolean("isTecAbsent");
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

			// The write order differs from the read order, which is harmless because only the key
			// names must agree.
			info.AddValue("isP2P", isP2P);
			info.AddValue("wavelength", wavelength);
			info.AddValue("isTecAbsent", isTecAbsent);

			info.AddValue("traceAttributes", traceAttributes);
			info.AddValue("hrd", hrd);

			info.AddValue("linkElements", linkElements);
		}

		/// <summary>
		/// This standard serialization constructor wraps SerializationInfo and reuses the reading
		/// logic above.
		/// </summary>
		protected NodeInputException(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{}

		public bool IsP2P { get { return isP2P; } }

		public double Wavelength { get { return wavelength; } }

		public bool IsTecAbsent { get { return isTecAbsent; } }

		public string[] TraceAttibutes { get { return traceAttributes; } }

		public Hrd Hrd { get { return hrd; } }

		public LinkElementCollection LinkElements { get { return linkElements; } }

		public NodeInputException()
		{}

		public NodeInputException(string message)
			: base(message)
		{}

		public NodeInputException(string message, Exception inner)
			: base(message, inner)
		{}

		public NodeInputException(bool isP2P)
		{
			this.isP2P = isP2P;

			AddMessageKey(this, "isP2P");
		}

		public NodeInputException(double wavelength)
		{
			this.wavelength = wavelength;

			AddMessageKey(this, "wavelength");
		}

		/// <summary>
		/// With isTecAbsent false and a non-zero wavelength, Message returns the wavelength text,
		/// the same as the single-argument constructor.
		/// </summary>
		public NodeInputException(double wavelength, bool isTecAbsent)
		{
			this.wavelength = wavelength;
			this.isTecAbsent = isTecAbsent;

			AddMessageKey(this, "TecAbsent");
		}

		public NodeInputException(string[] traceAttributes)
		{
			this.traceAttributes = traceAttributes;
			AddMessageKey(this, "traceAttributes");
		}

		public NodeInputException(Hrd hrd)
		{
			this.hrd = hrd;
			AddMessageKey(this, "hrd");
		}

		public NodeInputException(LinkElementCollection linkElements)
		{
			this.linkElements = linkElements;
			AddMessageKey(this, "linkElements");
		}

		/// <summary>
		/// When DefaultMessage holds, the checks run in this order: P2P, TEC absent, non-zero
		/// wavelength, non-null trace attributes, non-null Hrd. Anything else, including the
		/// parameterless constructor, gets the link-elements text.
		/// </summary>
		public override string Message
		{
			get
			{
				if (!DefaultMessage)
					return base.Message;

				if (isP2P)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeInputExceptionP2P);
				}

				if (isTecAbsent)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeInputExceptionTecAbsent);
				}

				// Only the test against zero matters here, because the wavelength value is not
				// passed into the text.
				if (wavelength != 0)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeInputExceptionWavelength);
				}

				// An empty array still counts as set, since only null is tested.
				if (traceAttributes != null)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeNullingExceptionMissingTraces);
				}

				if (hrd != null)
				{
					return string.Format(
						CultureInfo.CurrentCulture,
						Resources.NodeInputExceptionHrdConflict);
				}

				return string.Format(
					CultureInfo.CurrentCulture,
					Resources.NodeInputExceptionLinkElements);
			}
		}
	}
}
