using Ralsanex.Olm;
using Ralsanex.Otdr.Globalization;

namespace Ralsanex.Renderer.Olm.Gdi
{
	/// <summary>
	/// Holds a fiber section and its drawn length
	/// </summary>
	internal class RendererOlmFiberSection
	{
		#region Properties

		/// <summary>
		/// Gets or sets the fiber section.
		/// </summary>
		/// <value>The fiber section.</value>
		public OlmFiberSection OlmFiberSection { get; set; }

		/// <summary>
		/// Gets or sets the fiber section length in pixels.
		/// </summary>
		/// <value>The fiber section length in pixels.</value>
		public int OlmFiberSectionLengthInPixels { get; set; }

		#endregion // Properties

		#region Constructor
		/// <summary>
		/// Stores both values as given, with no check: a null section or a zero or negative pixel
		/// length is kept unchanged, and both properties stay settable afterwards.
		/// </summary>
		public RendererOlmFiberSection(OlmFiberSection olmFiberSection, int olmFiberSectionLengthInPixels)
		{
			this.OlmFiberSection = olmFiberSection;
			this.OlmFiberSectionLengthInPixels = olmFiberSectionLengthInPixels;
		}
		#endregion
	}
}
