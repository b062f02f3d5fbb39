/*
 * A LABEL element whose stored text always ends in ": ".
 */
namespace Ralsanex.Protocol.Design.ReportGenerator
{
	public class ReportLineLabel : ReportComponentText
	{
		public ReportLineLabel() : base("LABEL", "---")
		{}

		public ReportLineLabel(string text) : base("LABEL", text)
		{}

		// Reformat text in 'label style'.
		public override string Text
		{
			set
			{
				// This also runs from the base constructor, so the default becomes "---: ".
				base.Text = value + ": ";
			}
		}

	}
}
