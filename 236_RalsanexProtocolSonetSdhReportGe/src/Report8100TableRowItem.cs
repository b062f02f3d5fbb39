using System;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a Table Row Item used in <code>Report8100TableRow</code> to add data before producing a report.
	/// </summary>
	public class Report8100TableRowItem:
		Report8100ComponentText
	{
		#region Constructors

		/// <summary>
		/// Creates an empty <code>Report8100TableRowItem</code>. It can be populated at a later time using properties.
		/// </summary>
		public Report8100TableRowItem():
			base("ITEM", "")
		{
		}

		/// <summary>
		/// Creates a <code>Report8100TableRowItem</code> to be populated.
		/// </summary>
		/// <param name="text">
		/// Specifies the text to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		public Report8100TableRowItem(string text) :
			base("ITEM", text)
		{
			if (text.Equals(string.Empty))
			{
				Text = "";
			}
		}

		/// <summary>
		/// Creates a <code>Report8100TableRowItem</code> to be populated.
		/// </summary>
		/// <param name="text">
		/// Specifies the text to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		/// <param name="mask">
		/// Specifies the mask to be initially assigned to this <code>Report8100TableRowItem</code>.
		/// </param>
		public Report8100TableRowItem(string text, ReportStringFormat mask) :
			base("ITEM", text, mask)
		{
			if (text.Equals(string.Empty))
			{
				Text = "";
			}
		}

		#endregion
	}
}
