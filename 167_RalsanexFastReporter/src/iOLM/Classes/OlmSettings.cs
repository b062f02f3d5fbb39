using Ralsanex.FastReporter.OtdrOlm.Interfaces;

namespace Ralsanex.FastReporter.iOLM.Classes
{
	/// <summary>
	/// Display options for OLM reports: which elements, columns, values and statistics are shown.
	/// </summary>
	public sealed class OlmSettings : ISettings
	{
		/// <summary>
		/// Gets or sets a value indicating whether [show elements before A].
		/// </summary>
		/// <value>
		/// <c>true</c> if [show elements before A]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowElementsBeforeA { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [show elements after B].
		/// </summary>
		/// <value>
		/// <c>true</c> if [show elements after B]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowElementsAfterB { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is ftt hview.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is ftt hview; otherwise, <c>false</c>.
		/// </value>
		public bool IsFttxView { get; set; }

		/// <summary>
		/// Gets or sets the olm file partial load activation count.
		/// </summary>
		/// <value>
		/// The olm file partial load activation count.
		/// </value>
		public int OlmFilePartialLoadActivationCount { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is view section.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is view section; otherwise, <c>false</c>.
		/// </value>
		public bool IsViewSection { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is display position.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display position; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayPosition { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display length.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display length; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayLength { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display sections.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display sections; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplaySections { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display elements.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display elements; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayElements { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display element loss.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display element loss; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayElementLoss { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display section loss.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display section loss; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplaySectionLoss { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display reflectance.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display reflectance; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayReflectance { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display attenuation.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display attenuation; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayAttenuation { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display icons.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display icons; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayIcons { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display element type.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display element type; otherwise, <c>false</c>.
		/// </value>
		public string IsDisplayElementType { set; get; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display element or section statistics.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display element or section statistics; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayElementOrSectionStatistics { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display fiber statistics.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display fiber statistics; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayFiberStatistics { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display fail elements.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display fail elements; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayFailElements { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display group.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display group; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayGroup { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show results column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show results column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowResultsColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show diagnostics column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show diagnostics column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowDiagnosticsColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show direction column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show direction column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowDirectionColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show identifiers column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show identifiers column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowIdentifiersColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show status column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show status column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowStatusColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show wavelength column.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is show wavelength column; otherwise, <c>false</c>.
		/// </value>
		public bool IsShowWavelengthColumn { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is display bidir details.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is display bidir details; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisplayBidirDetails { get; set; }
	}
}
