namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Rendered as a VALUE element whose text is "checked" or "unchecked" for the stylesheet to
	/// read.
	/// </summary>
	public class ReportCheckBox : ReportLineValue
	{
		/// <summary>Constructor.</summary>
		/// <param name="isChecked">true if the check box is checked, otherwise false.</param>
		public ReportCheckBox(bool isChecked)
		{
			// The base constructor first sets "---", which this then overwrites.
			if(isChecked)
				Text = "checked";
			else
				Text = "unchecked";
		}
		
		/// <summary>Sets the check box state,</summary>
		/// <param name="isChecked">true if the check box is checked, otherwise false.</param>
		public void SetcheckBox(bool isChecked)
		{
			if(isChecked)
				Text = "checked";
			else
				Text = "unchecked";
		}
	}
}
