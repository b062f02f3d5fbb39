using System;
using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>Container for numerical data values.</summary>
	public class ReportTable : ReportComposite
	{
		// Private attributes
		private ReportTableHeader m_headerColumn;
		private ReportTableHeader m_headerRow;

		/// <summary>Constructor.</summary>
		/// <param name="numberOfRows">The number of rows contained in the table.</param>
		/// <param name="numberOfColumns">The number of columns contained in the table.</param>
		public ReportTable(int numberOfRows, int numberOfColumns) : base("TABLE")
		{
			// Headers are created hidden here; they are added as children only during generation.
			m_headerColumn = new ReportTableHeader("COLUMN_HEADER");
			m_headerRow = new ReportTableHeader("ROW_HEADER");

			for(int i=0 ; i < numberOfRows ; i++)
			{
				AddComponent(new ReportTableRow(numberOfColumns));
			}
		}

		/// <summary>Constructor.</summary>
		/// <param name="numberOfRows">The number of rows contained in the table.</param>
		/// <param name="numberOfColumns">The number of columns contained in the table.</param>
		/// <param name="hasHeaderColumn">true to include a header column, false otherwise.</param>
		/// <param name="hasHeaderRow">true to include a header row, false otherwise.</param>
		public ReportTable(int numberOfRows, int numberOfColumns, bool hasHeaderColumn, bool hasHeaderRow) : base("TABLE")
		{
			m_headerColumn = new ReportTableHeader("COLUMN_HEADER");
			m_headerColumn.IsIncludedInTable = hasHeaderColumn;
			m_headerRow = new ReportTableHeader("ROW_HEADER");
			m_headerRow.IsIncludedInTable = hasHeaderRow;

			for(int i=0 ; i < numberOfRows ; i++)
			{
				AddComponent(new ReportTableRow(numberOfColumns));
			}
		}
		
		/// <summary>Accesses the table rows contained in the table.</summary>
		/// <param name="index">0-based index of desired row (index of 1 = second row).</param>
		public ReportTableRow this[int index] 
		{ 
			get
			{
                // Rows are found by their hashtable key, so a removed key is out of bounds even if
                // later keys exist.
                if (m_componentList.ContainsKey(index))
				{
					return ((ReportTableRow)m_componentList[index]);
				}
				else
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportTable", "The row index specified is out of bounds.");
					throw generationException;
				}
			} 

			set
			{
                if (m_componentList.ContainsKey(index))
				{
					m_componentList[index] = value;
				}
				else
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportTable", "The row index specified is out of bounds. Use the 'AddRow' method to create new rows.");
					throw generationException;
				}
			}
		}

		/// <summary>True if the column header is included in the table, otherwise false.</summary>
		public bool HasHeaderColumn
		{
			get
			{
				return m_headerColumn.IsIncludedInTable;
			}
			set
			{
                m_headerColumn.IsIncludedInTable = value;
			}
		}

		/// <summary>True if the row header is included in the table, otherwise false.</summary>
		public bool HasHeaderRow
		{
			get
			{
				return m_headerRow.IsIncludedInTable;
			}
			set
			{
                m_headerRow.IsIncludedInTable = value;
			}
		}

		/// <summary>Adds a row at the end of the table.</summary>
		/// <param name="row">The row to add.</param>
		public void AddRow(ReportTableRow row)
		{
			// Compares against key 0 only; if that key is missing the cast yields null and throws.
			if(m_componentList.Count == 0 || row.Count == ((ReportTableRow)m_componentList[0]).Count)
			{
				AddComponent(row);
			}
			else
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportTable", "The ReportTableRow provided does not have the right number of columns.");
				throw generationException;
			}
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// Headers are added after the rows, so each generation appends them again under new
			// keys.
			AddComponent(m_headerColumn);
			AddComponent(m_headerRow);
			base.GenerateOutputNode(inputData, outputDocument);
		}
	}
}
