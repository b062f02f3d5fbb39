using System;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a Report8100Table that contains information to be added to a <code>Report8100Document</code>.
	/// </summary>
	public class Report8100Table:
		Report8100Composite
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100Table</code> in which to add data.<br>
		/// </summary>
		/// <param name="numberOfRows">
		/// Specifies the number of rows to create in this <code>Report8100Table</code>.
		/// </param>
		/// <param name="numberOfColumns">
		/// Specifies the number of columns to create in this <code>Report8100Table</code>.
		/// </param>
		public Report8100Table(int numberOfRows, int numberOfColumns):
			base("TABLE")
		{
			m_headerColumn = new Report8100TableHeader("COLUMN_HEADER");
			m_headerRow = new Report8100TableHeader("ROW_HEADER");
			m_columnLabel = new Report8100TableColumnLabel("COLUMN_LABEL");

			for (int rowCount = 0; rowCount < numberOfRows; rowCount++)
			{
				AddComponent(new Report8100TableRow(numberOfColumns));
			}
		}

		/// <summary>
		/// Creates a <code>Report8100Table</code> in which to add data.<br>
		/// </summary>
		/// <param name="numberOfRows">
		/// Specifies the number of rows to create in this <code>Report8100Table</code>.
		/// </param>
		/// <param name="numberOfColumns">
		/// Specifies the number of columns to create in this <code>Report8100Table</code>.
		/// </param>
		/// <param name="hasHeaderColumn">
		/// Specifies if the table has header column.
		/// </param>
		/// <param name="hasHeaderRow">
		/// Specifies if the table has header row.
		/// </param>
		public Report8100Table(int numberOfRows, int numberOfColumns, bool hasHeaderColumn, bool hasHeaderRow):
			base("TABLE")
		{
			m_headerColumn = new Report8100TableHeader("COLUMN_HEADER");
			m_headerColumn.IsIncludedInTable = hasHeaderColumn;

			m_headerRow = new Report8100TableHeader("ROW_HEADER");
			m_headerRow.IsIncludedInTable = hasHeaderRow;
			m_columnLabel = new Report8100TableColumnLabel("COLUMN_LABEL");

			for (int rowCount = 0; rowCount < numberOfRows; rowCount++)
			{
				AddComponent(new Report8100TableRow(numberOfColumns));
			}
		}

		/// <summary>
		/// Creates a <code>Report8100Table</code> in which to add data.<br>
		/// </summary>
		/// <param name="numberOfRows">
		/// Specifies the number of rows to create in this <code>Report8100Table</code>.
		/// </param>
		/// <param name="numberOfColumns">
		/// Specifies the number of columns to create in this <code>Report8100Table</code>.
		/// </param>
		/// <param name="hasHeaderColumn">
		/// Specifies if the table has header column.
		/// </param>
		/// <param name="hasHeaderRow">
		/// Specifies if the table has header row.
		/// </param>
		/// <param name="columnLabelNumber">
		/// Specifies which column has the labels.
		/// Default is the first column (which has number '1').
		/// </param>
		public Report8100Table(int numberOfRows, int numberOfColumns, bool hasHeaderColumn, bool hasHeaderRow, int columnLabelNumber):
			base("TABLE")
		{
			m_headerColumn = new Report8100TableHeader("COLUMN_HEADER");
			m_headerColumn.IsIncludedInTable = hasHeaderColumn;

			m_headerRow = new Report8100TableHeader("ROW_HEADER");
			m_headerRow.IsIncludedInTable = hasHeaderRow;

			m_columnLabel = new Report8100TableColumnLabel("COLUMN_LABEL");
			m_columnLabel.ColumnShouldBeShown = columnLabelNumber;

			for (int rowCount = 0; rowCount < numberOfRows; rowCount++)
			{
				AddComponent(new Report8100TableRow(numberOfColumns));
			}
		}

		#endregion

		#region Operators

		/// <summary>
		/// Allows a <code>Report8100TableRow</code> to be retrieved from the <code>Report8100Table</code>.
		/// </summary>
		public Report8100TableRow this[int index]
		{
			get
			{
				if (m_componentList.ContainsKey(index) && m_componentList[index] is Report8100TableRow)
				{
					return (Report8100TableRow)m_componentList[index];
				}
				else
				{
					ReportGenerationException exception = new ReportGenerationException("Report8100Table", "The row index specified is out of bounds.");
					throw exception;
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
					ReportGenerationException exception = new ReportGenerationException("Report8100Table", "The row index specified is out of bounds. Use the 'AddRow' method to create new rows.");
					throw exception;
				}
			}
		}

		#endregion

		#region Attributes

		private Report8100TableHeader m_headerColumn;
		private Report8100TableHeader m_headerRow;
		private Report8100TableColumnLabel m_columnLabel;
		private bool m_headersAdded = false;

		#endregion

		#region Attribute Properties
		/// <summary>
		/// Specifies if the <code>Report8100TableHeader</code> Column must be included in the table.
		/// </summary>
		public bool HasHeaderColumn
		{
			get { return m_headerColumn.IsIncludedInTable; }
			set { m_headerColumn.IsIncludedInTable = value; }
		}
		/// <summary>
		/// Specifies if the <code>Report8100TableHeader</code> Row must be included in the table.
		/// </summary>
		public bool HasHeaderRow
		{
			get { return m_headerRow.IsIncludedInTable; }
			set { m_headerRow.IsIncludedInTable = value; }
		}
		/// <summary>
		/// Specifies which Column has labels.
		/// By defaults, first Column is the Column with labels.
		/// </summary>
		public int ColumnLabelNumber
		{
			get { return m_columnLabel.ColumnShouldBeShown; }
			set { m_columnLabel.ColumnShouldBeShown = value; }
		}

		#endregion

		#region Additionnal Methods

		/// <summary>
		/// Adds a new <code>Report8100TableRow</code> to the <code>Report8100Table</code>.<br>
		/// The <code>Report8100TableRow</code> provided must have the same number of items as the other rows in this <code>Report8100Table</code>.
		/// </summary>
		/// <param name="row">
		/// Specifies a <code>Report8100TableRow</code> object to add to this <code>Report8100Table</code>.<br>
		/// Can be created with the same number of items (<code>Report8100TableRowItem</code> objects) of any populated <code>Report8100TableRow</code> attached to this <code>Report8100Table</code>.
		/// </param>
		public void AddRow(Report8100TableRow row)
		{
			if (m_componentList.Count == 0 || row.Count == ((Report8100TableRow)m_componentList[0]).Count)
			{
				AddComponent(row);
			}
			else
			{
				ReportGenerationException exception = new ReportGenerationException("Report8100Table", "The Report8100TableRow provided does not have the right number of columns.");
				throw exception;
			}
		}

		/// <summary>
		/// Overloads the base <code>Report8100Component.GenerateOutputNode</code> method to provide the logic to generate
		/// the <code>XmlNode</code> structure representing this <code>Report8100Table</code>.<br>
		/// More information can be found in the Protocol . Report Generator 8100 Documentation.
		/// </summary>
		/// <param name="inputData">
		/// Specifies the <code>XmlDocument</code> input data containing results and statuses generated by the protocol.
		/// </param>
		/// <param name="outputDocument">
		/// Specifies the <code>XmlDocument</code> output document in which the root <code>Node</code> must be hosted.
		/// </param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			if (!m_headersAdded)
			{
				AddComponent(m_headerColumn);
				AddComponent(m_headerRow);
				AddComponent(m_columnLabel);
				m_headersAdded = true;
			}

			if (inputData != null && outputDocument != null)
			{
				// Generate all subcomponents, if any.
				for (int count = 0; count < m_numberOfComponentsAdded; count++)
				{
					Report8100Component localComponent = (Report8100Component)m_componentList[count];

					// Generate the component only if it was not simply masked.
					if (localComponent != null && localComponent.IsIncludedInReport)
					{
						localComponent.GenerateOutputNode(inputData, outputDocument);
					}
				}

				// Assign the proper state to this component
				SetAutoCompositeState();

				// Generate the node to represent this component
				if (State != EObjectState.ObjectStateUnsupported)
				{
					if (State != EObjectState.ObjectStateUnapplicable)
					{
						// Generate the root Node of this component
						m_xmlNode = CreateNode(outputDocument, Name);

						if (m_xmlNode != null)
						{
							// Bind the Node to its child components Nodes
							for (int count = 0; count < m_numberOfComponentsAdded; count++)
							{
								Report8100Component localComponent = (Report8100Component)m_componentList[count];

								if (localComponent != null)
								{
									if (localComponent.IsIncludedInReport)
									{
										if (localComponent.Node != null)
										{
											AppendChild(localComponent.Node);
											localComponent.SetXmlState(localComponent.CreateState(outputDocument));
										}
									}
								}
							}
						}
					}
					else
					{
						Translator lTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
						Report8100LineValue errText = new Report8100LineValue(lTranslator.GetString("Protocol.ReportGenerator.TableUnapplicable"));
						errText.State = EObjectState.ObjectStateReadOnly;
						m_xmlNode = CreateNode(outputDocument, errText.Name);
						if (m_xmlNode != null)
						{
							errText.GenerateOutputNode(inputData, outputDocument);
							AppendChild(errText.Node);
							errText.SetXmlState(errText.CreateState(outputDocument));
						}
					}
				}
			}
		}
		#endregion
	}
}
