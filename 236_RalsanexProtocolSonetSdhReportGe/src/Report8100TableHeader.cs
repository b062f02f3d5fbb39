using System;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a <code>Report8100TableHeader</code> used to be included as # of the Column in a report or not.<br>
	/// More information can be found in the Protocol . Report Generator 8100 Documentation.
	/// </summary>
	public class Report8100TableHeader:
		Report8100ComponentText
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100TableHeader</code> and associates if the table has row headers or not. (Defaults is no).<br>
		/// </summary>
		/// <param name="name">
		/// Specifies the name of the element.<br>
		/// This name is also used to perform element XPath selection, if applicable.
		/// </param>
		public Report8100TableHeader(string name):
			base(name)
		{
			IsIncludedInTable = false;
		}

		/// <summary>
		/// Creates a <code>Report8100TableHeader</code> and associates if the table has row headers or not.
		/// </summary>
		/// <param name="name">
		/// Specifies the name of the element.<br>
		/// This name is also used to perform element XPath selection, if applicable.
		/// </param>
		/// <param name="isIncludedInTable">
		/// Specifies if the table has headers or not.
		/// </param>
		public Report8100TableHeader(string name, bool isIncludedInTable):
			base(name)
		{
			IsIncludedInTable = isIncludedInTable;
		}

		#endregion

		#region Attribute Properties

		/// <summary>
		/// Specifies if a <code>Report8100TableHeader</code> is included in a <code>Report8100Table</code> component.
		/// </summary>
		public bool IsIncludedInTable
		{
			get
			{
				return m_isIncludedInTable;
			}
			set
			{
				m_isIncludedInTable = value;
				if (m_isIncludedInTable)
				{
					Text = "Yes";
				}
				else
				{
					Text = "No";
				}
			}
		}

		private bool m_isIncludedInTable;

		#endregion
	}
}
