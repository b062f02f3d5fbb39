using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Licensing.Data
{
	/// <summary>
	/// Implements trial renewal to extend the current trial existence by a number of days.
	/// </summary>
	[Serializable]
	public class TrialRenewal : TrialBase
	{

		public TrialRenewal ()
		{
		}

		public TrialRenewal (string serialNumber, string identifier, int trialIdentifier, TimeSpan duration)
			: base (serialNumber, identifier, trialIdentifier)
		{
			this.duration = duration;
		}

		#region properties

		/// <summary>
		/// Get or set the duration to renew by.
		/// </summary>
		/// <value>An <see cref="TimeSpan"/>.</value>
		public TimeSpan Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}

		#endregion

		#region Object

		/// <summary>
		/// Call this method to obtain an object hashcode.
		/// </summary>
		/// <returns> The hashcode. </returns>
		public override int GetHashCode ()
		{
			int code = 0;
			code ^= base.GetHashCode ();
			code ^= this.duration.GetHashCode ();
			return code;
		}

		/// <summary>
		/// Checks for object equality.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>True if equivelent.</returns>
		public override bool Equals (object obj)
		{
			if (obj == null || this.GetType () != obj.GetType ())
			{
				return false;
			}
			TrialRenewal target = (TrialRenewal)obj;
			// Fields are compared directly rather than calling base.Equals; any new base field
			// must also be added here.
			return this.SerialNumber == target.SerialNumber && this.Identifier == target.Identifier && this.TrialIdentifier == target.TrialIdentifier
				   && this.duration == target.duration;
		}

		#endregion

		#region IXmlSerializable members

		/// <summary>
		/// Reads a representation of the object from the reader object.
		/// </summary>
		/// <param name="reader">The reader to deserialise from.</param>
		public override void ReadXml (XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}

			// This repeats the base read loop and adds the Duration tag, because the base loop
			// would skip it as unknown.
			reader.Read ();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				if (reader.IsStartElement (XmlTagSerialNumber) && !reader.IsEmptyElement)
				{
					this.SerialNumber = reader.ReadElementContentAsString ();
				}
				else if (reader.IsStartElement (XmlTagIdentifier) && !reader.IsEmptyElement)
				{
					this.Identifier = reader.ReadElementContentAsString ();
				}
				else if (reader.IsStartElement (XmlTagTrialIdentifier) && !reader.IsEmptyElement)
				{
					this.TrialIdentifier = reader.ReadElementContentAsInt ();
				}
				else if (reader.IsStartElement (XmlTagDuration) && !reader.IsEmptyElement)
				{
					string value = reader.ReadElementContentAsString ();
					// Duration is read as whole days, so a document value of 30 becomes a 30-day
					// TimeSpan.
					this.duration = new TimeSpan (int.Parse (value, CultureInfo.InvariantCulture), 0, 0, 0);
				}
				else
				{
					reader.Skip ();
				}
			}
			reader.ReadEndElement ();
		}

		/// <summary>
		/// Writes this instance to a XML writer object.
		/// </summary>
		/// <param name="writer">The writer to serialise to.</param>
		public override void WriteXml (XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException ("writer");
			}

			base.WriteXml (writer);
			// Only Days is written, so the hours and minutes are lost: 1.12:00 round-trips as 1
			// day and no longer equals the original.
			writer.WriteElementString (XmlTagDuration, this.duration.Days.ToString (CultureInfo.InvariantCulture));
		}

		#endregion

		#region  internal fields

		/// <summary>
		/// Tag for the duration.
		/// </summary>
		internal const string XmlTagDuration = "Duration";

		#endregion

		#region private fields

		private TimeSpan duration;

		#endregion

	}
}
