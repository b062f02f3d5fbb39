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

	/// <summary>The class for <see cref="LinkReport" />s indicating that the bending switch was not triggered.</summary>
	[Serializable]
	public class SwitchNotFoundLinkReport : LinkReport
	{
		/// <summary>
		/// Defaults are kept when the report is built by the parameterless constructor or
		/// deserialized from data missing these keys.
		/// </summary>
		private bool calibration = false;
		/// <summary>
		/// Default minimum launch fiber length of 20.0, in meters per the Unit attribute on the
		/// property.
		/// </summary>
		private double minimumLaunchFiberLength = 20.0;

		/// <summary>Initializes a new instance of the <see cref="SwitchNotFoundLinkReport" /> class.</summary>
		public SwitchNotFoundLinkReport()
			: base()
		{
			// Danger: Parameterless constructor required for serialization and varation enumeration!
		}

		/// <summary>
		/// This constructor does not chain to base() explicitly, but C# still calls the
		/// parameterless base constructor implicitly.
		/// </summary>
		public SwitchNotFoundLinkReport(bool calibration, double minLaunchFiberLength)
		{
			this.calibration = calibration;
			this.minimumLaunchFiberLength = minLaunchFiberLength;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchNotFoundLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected SwitchNotFoundLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base fields are already restored before this point; a missing key leaves the
			// defaults in place.
			try
			{
				this.calibration = info.GetBoolean("calibration");
				// If the calibration read throws, this line is skipped, so an absent calibration
				// key also keeps the default length.
				this.minimumLaunchFiberLength = info.GetDouble("minimumLaunchFiberLength");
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
			// The key names must match the ones read by the deserialization constructor and by
			// Data, or values are lost on a round trip.
			info.AddValue("calibration", this.calibration);
			info.AddValue("minimumLaunchFiberLength", this.minimumLaunchFiberLength);
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			get { return String.Format(CultureInfo.CurrentCulture, Resources.SwitchNotFoundLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			get
			{
				if (this.calibration)
				{
					// Argument {0} is always a fixed 20.0, not the stored length; {1} is the
					// configured minimum launch fiber length.
					return String.Format(
						CultureInfo.CurrentCulture, Resources.SwitchNotFoundInCalibrationLinkReportDescription,
						Formatter.FormatDistance(20.0, true),
						Formatter.FormatDistance(this.minimumLaunchFiberLength, true));
				}
				else
				{
					// Both descriptions take the same two distance arguments and differ only in
					// the resource text.
					return String.Format(
						CultureInfo.CurrentCulture, Resources.SwitchNotFoundLinkReportDescription,
						Formatter.FormatDistance(20.0, true),
						Formatter.FormatDistance(this.minimumLaunchFiberLength, true));
				}
			}
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			get { return LinkReportType.Error; }
		}

		/// <summary>Gets and sets whether the calibration mode was enabled.</summary>
		/// <value><b>true</b> if the calibration mode was enabled, <b>false</b> otherwise.</value>
		public bool Calibration
		{
			get { return this.calibration; }
			set { this.calibration = value; }
		}

		/// <summary>Gets and sets minimum launch fiber length.</summary>
		/// <value>The minimum launch fiber length.</value>
		[Unit(Unit.m)]
		public double MinimumLaunchFiberLength
		{
			get { return this.minimumLaunchFiberLength; }
			set { this.minimumLaunchFiberLength = value; }
		}

		/// <summary>Gets and sets the data of the link report object.</summary>
		/// <value>The data of the link report.</value>
		[XmlIgnore]
		public override LinkReportData Data
		{
			get
			{
				LinkReportData data = new LinkReportData();
				data["calibration"] = this.calibration;
				// The keys here must stay identical to the serialization keys so both persistence
				// paths agree.
				data["minimumLaunchFiberLength"] = this.minimumLaunchFiberLength;
				return data;
			}

			set
			{
				// A null value is ignored; keys that are absent leave the current field values
				// unchanged.
				if (value != null)
				{
					object objectValue;
					if (value.TryGetValue("calibration", out objectValue))
					{
						// Convert with InvariantCulture so a stored string such as "True" or
						// "999.5" parses the same under any UI culture.
						this.calibration = Convert.ToBoolean(objectValue, CultureInfo.InvariantCulture);
					}
					
					if (value.TryGetValue("minimumLaunchFiberLength", out objectValue))
					{
						this.minimumLaunchFiberLength = Convert.ToDouble(objectValue, CultureInfo.InvariantCulture);
					}
				}
			}
		}

		public override List<LinkReport> GetAllPossibleInstanceVariations()
		{
			List<LinkReport> variations = base.GetAllPossibleInstanceVariations();

			// now add more cases of specific properties
			variations.Add(new SwitchNotFoundLinkReport(true, 999));

			return variations;
		}
	}
}
