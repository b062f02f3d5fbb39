using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Ralsanex.Kernos.Licensing.Data.Xml;

namespace Ralsanex.Kernos.Licensing.Data
{

	/// <summary>
	/// Represents the root tag to reference all trials within a given document.
	/// </summary>
	[Serializable]
	public class TrialResetDocument : IXmlSerializable
	{

		public TrialResetDocument ()
		{
		}

		/// <summary>
		/// Gets or sets the trial resets within this document.
		/// </summary>
		/// <value>A <see cref="List{TrialReset}"/>.</value>
		public List<TrialReset> TrialResets
		{
			get
			{
				return trialResets;
			}
			set
			{
				trialResets = value;
			}
		}

		#region Object

		/// <summary>
		/// Call this method to obtain an object hashcode.
		/// </summary>
		/// <returns> The hashcode. </returns>
		public override int GetHashCode ()
		{
			int result = 0;
			if (trialResets != null)
			{
				// Seeding with Count gives a null list and an empty list the same hash of 0, while
				// Equals still tells them apart.
				result = trialResets.Count;
				foreach (TrialReset element in trialResets)
				{
					// The XOR fold ignores order, but Equals is order-sensitive, so reordered
					// lists collide without being equal.
					result ^= element.GetHashCode ();
				}
			}
			return result;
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
			TrialResetDocument target = (TrialResetDocument)obj;
			// A null list equals only another null list, never an empty one.
			if (this.trialResets == null && target.trialResets == null)
			{
				return true;
			}
			else if (this.trialResets == null || target.trialResets == null)
			{
				return false;
			}
			else
			{
				if (this.trialResets.Count != target.trialResets.Count)
				{
					return false;
				}
				for (int x = 0; x < this.trialResets.Count; x++)
				{
					if (!this.trialResets[x].Equals (target.trialResets[x]))
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region IXmlSerializable members

		/// <summary>
		/// Writes this instance to a XML writer object.
		/// </summary>
		/// <param name="writer">The writer to serialise to.</param>
		public void WriteXml (XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException ("writer");
			}
			writer.WriteStartElement ("TrialResets");
			// The TrialResets wrapper is always written; whether a null list still round-trips
			// depends on Serializer.
			Serializer.SerializeList<TrialReset> (writer, trialResets);
			writer.WriteEndElement ();
		}

		/// <summary>
		/// Reads a representation of the object from the reader object.
		/// </summary>
		/// <param name="reader">The reader to deserialise from.</param>
		public void ReadXml (XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}

			// Steps into the wrapper; an empty TrialResets element is skipped, so the list stays
			// null.
			reader.Read ();
			while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				if (reader.IsStartElement ("TrialResets") && !reader.IsEmptyElement)
				{
					// DeserializeList is expected to consume the whole TrialResets element,
					// otherwise this loop would not move forward.
					trialResets = Serializer.DeserializeList<TrialReset> (reader, typeof (TrialReset));
				}
				else
				{
					reader.Skip ();
				}
			}
			reader.ReadEndElement ();
		}

		/// <summary>
		/// Gets the specific implementation this method is not used.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema ()
		{
			return null;
		}

		#endregion

		#region private fields

		private List<TrialReset> trialResets;

		#endregion
	}

}
