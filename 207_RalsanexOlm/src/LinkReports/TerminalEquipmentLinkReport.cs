namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Convert = System.Convert;
	using Ralsanex.Olm.Properties;

	/// <summary>The class for <see cref="LinkReport" />s indicating that terminal equipment is detected.</summary>
	[Serializable]
	public class TerminalEquipmentLinkReport : LinkReport
	{
		/// <summary>Various connection statuses.</summary>
		public enum ConnectionStatus
		{
			/// <summary>Unkown connection status</summary>
			Unknown = 0,

			/// <summary>
			/// ONT (Optical Network Terminal) is detected instead of normal system response.
			/// </summary>
			OntDetected = 1, 

			/// <summary>APC (Angled Physical Contact) connector is detected. Capped cord.</summary>
			ApcDetected = 2,
			// Names the OLM analysis (208) reads and sets.
			Connected = 100, Disconnected = 101,
		}

		/// <summary>
		/// Stored as a short rather than the enum so the persisted value is a plain number; values
		/// outside the enum are kept as they are.
		/// </summary>
		private short connectionStatus = 0;

		/// <summary>Initializes a new instance of the <see cref="TerminalEquipmentLinkReport" /> class.</summary>
		/// <param name="status">The connection status.</param>
		public TerminalEquipmentLinkReport(ConnectionStatus status)
			: base()
		{
			// The enum cast keeps the numbering fixed: Unknown 0, OntDetected 1, ApcDetected 2, so
			// these values must not be renumbered.
			this.connectionStatus = (short)status;
		}

		/// <summary>Initializes a new instance of the <see cref="TerminalEquipmentLinkReport" /> class.</summary>
		/// <param name="status">The connection status.</param>
		public TerminalEquipmentLinkReport(Int16 status)
			: base()
		{
			// Any short is accepted without validation; an undefined value such as 7 displays as a
			// possible break.
			this.connectionStatus = status;
		}

		/// <summary>Initializes a new instance of the <see cref="TerminalEquipmentLinkReport" /> class.</summary>
		public TerminalEquipmentLinkReport()
			: base()
		{
			// Danger: Parameterless constructor required for serialization and varation enumeration!
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TerminalEquipmentLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected TerminalEquipmentLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			try
			{
				// A stream without this key keeps the default 0, which means Unknown.
				this.connectionStatus = info.GetInt16("connectionStatus");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates the serialization information with the link report fields.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The value is written as Int16, so the deserialization constructor reads it back with
			// GetInt16.
			info.AddValue("connectionStatus", this.connectionStatus);
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			get
			{
				// Only 1 and 2 have their own text; Unknown (0) and every other value fall through
				// to the possible-break title.
				if (this.connectionStatus == (short)ConnectionStatus.OntDetected)
				{
					return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportTitleDetected);
				}
				else if (this.connectionStatus == (short)ConnectionStatus.ApcDetected)
				{
					// ApcDetected is shown with the "not connected" title resource.
					return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportTitleNotConnected);
				}
				
				// This is also the result for a default-constructed or deserialized report that
				// lacks a status.
				return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportTitlePossibleBreak);
			}
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			get
			{
				// These branches must stay in step with the Title branches so the title and
				// description always describe the same case.
				if (this.connectionStatus == (short)ConnectionStatus.OntDetected)
				{
					return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportDescriptionDetected); 
				}
				else if (this.connectionStatus == (short)ConnectionStatus.ApcDetected)
				{
					return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportDescriptionNotConnected);
				}

				return String.Format(CultureInfo.CurrentCulture, Resources.TerminalEquipmentLinkReportDescriptionPossibleBreak);
			}
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			get { return LinkReportType.Information; }
		}

		/// <summary>Gets and sets the data of the link report object.</summary>
		/// <value>The data of the link report.</value>
		[XmlIgnore]
		public override LinkReportData Data
		{
			get
			{
				LinkReportData data = new LinkReportData();
				// Stored as a short; readers must use Convert.ToInt16 rather than a direct unbox,
				// since the stored type may differ after persistence.
				data["connectionStatus"] = this.connectionStatus;
				return data;
			}

			set
			{
				object objectValue;
				if (value != null && value.TryGetValue("connectionStatus", out objectValue))
				{
					// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767
					// and FormatException for text that is not a number.
					this.connectionStatus = Convert.ToInt16(objectValue, CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// Gets all the link reports of this type that can be generated by setting different properties,
		/// irrespective of whether such a link report can actually be generated.
		/// </summary>
		/// <returns>List of all the link report variations.</returns>
		public override List<LinkReport> GetAllPossibleInstanceVariations()
		{
			List<LinkReport> variations = base.GetAllPossibleInstanceVariations();

			// now add more cases of specific properties
			variations.Add(new TerminalEquipmentLinkReport(ConnectionStatus.OntDetected));
			// The base list is expected to hold the parameterless instance (Unknown); these add
			// the two other statuses.
			variations.Add(new TerminalEquipmentLinkReport(ConnectionStatus.ApcDetected));

			return variations;
		}
	}
}
