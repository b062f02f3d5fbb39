namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Ralsanex.Olm.Properties;

	/// <summary>The class for <see cref="LinkReport" />s indicating that the switch connection was disconnected.</summary>
	[Serializable]
	public class SwitchConnectionLinkReport : LinkReport
	{
		/// <summary>Initializes a new instance of the <see cref="SwitchConnectionLinkReport" /> class.</summary>
		public SwitchConnectionLinkReport()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchConnectionLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected SwitchConnectionLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			// The title resource is used as a format string with no arguments, so any literal
			// brace in a translation must be doubled or formatting throws.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.SwitchConnectionLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			// No arguments are supplied, so the localized description must contain no
			// placeholders.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.SwitchConnectionLinkReportDescription); }
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			// A disconnected switch connection is always reported as an Error.
			get { return LinkReportType.Error; }
		}
	}
}
