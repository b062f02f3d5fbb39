namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Ralsanex.Kernos;
	using Ralsanex.Olm.Properties;

	/// <summary>The class for <see cref="LinkReport" />s indicating that the selected port may be incorrect.</summary>
	[Serializable]
	public class VerifySelectedPortLinkReport : LinkReport
	{
		/// <summary>Initializes a new instance of the <see cref="VerifySelectedPortLinkReport" /> class.</summary>
		public VerifySelectedPortLinkReport()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VerifySelectedPortLinkReport" /> class.
		/// This constructor is required for deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected VerifySelectedPortLinkReport(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>Gets a displayable name of a test element.</summary>
		/// <value>A displayable name of a test element.</value>
		public override string Title
		{
			// The title resource is used as a format string with no arguments, so literal braces
			// in a translation must be doubled or formatting throws.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.VerifySelectedPortLinkReportTitle); }
		}

		/// <summary>Gets the description of a test element.</summary>
		/// <value>The description of a test element.</value>
		public override string Description
		{
			// No arguments are supplied, so the localized description must not contain
			// placeholders such as {0}.
			get { return String.Format(CultureInfo.CurrentCulture, Resources.VerifySelectedPortLinkReportDescription); }
		}

		/// <summary>Gets the type of the link report object.</summary>
		/// <value>The type of the link report.</value>
		public override LinkReportType Type
		{
			// Solution severity: the port may be wrong, so this is a prompt to check it rather
			// than an error.
			get { return LinkReportType.Solution; }
		}
	}
}
