namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Emits "Yes" or "No" to tell the stylesheet whether a table header is shown.
	/// </summary>
	public class ReportTableHeader : ReportComponentText
	{
		// Private attributes
		private bool m_isIncludedInTable;

		/// <summary>Constructor.</summary>
		/// <param name="name">name of the report component</param>
		public ReportTableHeader(string name) : base(name)
		{
			IsIncludedInTable = false;
		}

		/// <summary>Constructor.</summary>
		/// <param name="name">name of the report component</param>
		/// <param name="isIncludedInTable">true if this header is included in the report's ReportTable, false otherwise</param>
		public ReportTableHeader(string name, bool isIncludedInTable) : base(name)
		{
			IsIncludedInTable = isIncludedInTable;
		}

		/// <summary>true if this header is included in the report's ReportTable, false otherwise.</summary>
		public bool IsIncludedInTable
		{
			get
			{
				return m_isIncludedInTable;
			}

			set
			{
				m_isIncludedInTable = value;
				// The text follows the flag, so setting Text directly is overwritten on the next
				// flag change.
				if(m_isIncludedInTable)
					Text = "Yes";
				else
					Text = "No";
			}
		}
	}
}
