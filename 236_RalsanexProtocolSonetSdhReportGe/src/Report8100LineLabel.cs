namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a <code>Report8100LineLabel</code> to be used as a label component in <code>Report8100Line</code>.<br>
	/// More information can be found in the Protocol . Report Generator 8100 Documentation.
	/// </summary>
	public class Report8100LineLabel:
		Report8100ComponentText
	{
		/// <summary>
		/// Creates a <code>Report8100LineLabel</code> with no <code>Text</code> associated to it.<br>
		/// When attempting to add this <code>Report8100ComponentText</code> to any <code>Report8100Composite</code>
		/// or <code>Report8100Document</code> no output will be generated if no text is provided.
		/// </summary>
		public Report8100LineLabel():
			base("LABEL", "")
		{
		}

		/// <summary>
		/// Creates a <code>Report8100LineLabel</code> and associates a <code>Text</code> to it.
		/// </summary>
		/// <param name="text">
		/// Specifies the text to be associated with this element.
		/// </param>
		public Report8100LineLabel(string text):
			base("LABEL", text)
		{
		}

		/// <summary>
		/// Specifies the text to be associated with this element.
		/// </summary>
		public override string Text
		{
			set { base.Text = value + ": "; }
		}
	}
}
