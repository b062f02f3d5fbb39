using System;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a Report Column that must be presented when created a <code>Report8100Table</code>.<br>
	/// More information can be found in the Protocol . Report Generator 8100 Documentation.
	/// </summary>
	public class Report8100TableColumnLabel:
		Report8100ComponentText
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100TableColumnLabel</code> and associates the number of the Column (Default is 1).<br>
		/// </summary>
		/// <param name="name">
		/// Specifies the name of the element.<br>
		/// This name is also used to perform element XPath selection, if applicable.
		/// </param>
		public Report8100TableColumnLabel(string name):
			base(name)
		{
			ColumnShouldBeShown = 1;
		}

		/// <summary>
		/// Creates a <code>Report8100TableColumnLabel</code> and associates the number of the Column.
		/// </summary>
		/// <param name="name">
		/// Specifies the name of the element.<br>
		/// This name is also used to perform element XPath selection, if applicable.
		/// </param>
		/// <param name="columnShouldBeShown">
		/// Specifies the number of the Column that has the labels.
		/// </param>
		public Report8100TableColumnLabel(string name, int columnShouldBeShown):
			base(name)
		{
			ColumnShouldBeShown = columnShouldBeShown;
		}

		#endregion

		#region Attribute Properties

		/// <summary>
		/// Specifies the number of the Column that has the labels in a <code>Report8100Table</code> component.
		/// </summary>
		public int ColumnShouldBeShown
		{
			get { return m_ColumnShouldBeShown; }
			set
			{
				m_ColumnShouldBeShown = value;
				Text = m_ColumnShouldBeShown.ToString();
			}
		}

		private int m_ColumnShouldBeShown;

		#endregion
	}
}
