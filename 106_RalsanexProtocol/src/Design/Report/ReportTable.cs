/*
 * Builds a table component for a report: the constructor adds the requested number of row
 * components, and three settings components (header-column flag, header-row flag, label column
 * number) are kept aside until output is generated. Both GenerateOutputNode overloads first add
 * those settings components once, let every included child build its own XML node, and then decide
 * the table's state from the header-row flag. A table whose state is unapplicable is written as a
 * single VALUE node holding localized text in place of the table. A pending table writes nothing,
 * and any other state yields a node named after the table with each finished child node appended.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Represents a physical table containing tabular data in the form of
    /// a collection of columns and rows.
    /// </summary>
    public class ReportTable : ReportComposite
    {
        /// <summary>
        /// Holds the label column number as text, so it can be generated like any other text
        /// component.
        /// </summary>
        private readonly ReportTableColumnLabel m_columnLabel;
        /// <summary>
        /// Holds the header-column flag as the text "Yes" or "No"; it stays out of the component
        /// list until AddSettingsComponents runs.
        /// </summary>
        private readonly ReportTableHeader m_headerColumn;
        private readonly ReportTableHeader m_headerRow;

        readonly int m_numberOfColumns;

        /// <summary>
        /// Set once the three settings components are in the component list, so that repeated
        /// generation does not add them again and NumberOfRows can leave them out.
        /// </summary>
        private bool m_settingsComponentsAdded;

        #region construction
        /// <summary>
        /// Chains with no header column, a header row, and column 1 as the label column.
        /// </summary>
        public ReportTable(ICommonServicesProvider servicesProvider, int numberOfRows, int numberOfColumns)
            : this (servicesProvider, numberOfRows, numberOfColumns, false, true, 1)
        {
        }

        public ReportTable(ICommonServicesProvider servicesProvider, int numberOfRows, int numberOfColumns, bool hasHeaderColumn, bool hasHeaderRow)
            : this(servicesProvider, numberOfRows, numberOfColumns, hasHeaderColumn, hasHeaderRow, 1)
        {
            m_numberOfColumns = numberOfColumns;     
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportTable"/> class.
        /// </summary>
        /// <param name="servicesProvider">The services provider.</param>
        public ReportTable(ICommonServicesProvider servicesProvider, int numberOfRows, int numberOfColumns,
            bool hasHeaderColumn, bool hasHeaderRow, int columnLabelNumber)
            : base("TABLE", servicesProvider)
        {
            m_numberOfColumns = numberOfColumns;

            // Setup component representing if the table has a header column.
            m_headerColumn = new ReportTableHeader("COLUMN_HEADER", hasHeaderColumn);

            // Setup component representing if the table has a header row.
            m_headerRow = new ReportTableHeader("ROW_HEADER", hasHeaderRow);

            // Setup component representing the column number
            m_columnLabel = new ReportTableColumnLabel("COLUMN_LABEL", columnLabelNumber);

            // Add each required table row.
            for (int count = 0; count < numberOfRows; count++)
            {
                // Every row gets the same width and the table's services; its key in the component
                // list comes from AddComponent.
                AddComponent(new ReportTableRow (numberOfColumns, this.Services));
            }
        }
        #endregion

        /// <summary>
        /// Gets the ReportTableRow at the specified index.
        /// </summary>
        public ReportTableRow this [int index]
        {
            get
            {
                // Rows are looked up by their key in the component list, not by position.
                if (m_componentList.ContainsKey(index))
                {
                    ReportTableRow row = (ReportTableRow)m_componentList[index];
                    return row;
                }
                else
                {
                    // An index with no entry raises a report generation exception instead of
                    // returning null.
                    ReportGenerationException exc 
                        = new ReportGenerationException("ReportTable", "The row index specified is out of bounds.");
                    throw exc;
                }
            }
            set
            {
                if (m_componentList.ContainsKey(index))
                {
                    // Only an existing key can be replaced; new rows have to be added through
                    // AddRow.
                    m_componentList[index] = value;
                }
                else
                {
                    ReportGenerationException exc 
                        = new ReportGenerationException("ReportTable", 
                            "The row index specified is out of bounds. Use the 'AddRow' method to create new rows.");
                    throw exc;
                }
            }
        }
       
        /// <summary>
        /// Gets or sets a value indicating whether this instance has header column.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has header column; otherwise, <c>false</c>.
        /// </value>
        public bool HasHeaderColumn
        {
            // Reads and writes go to the settings component, whose setter also stores "Yes" or
            // "No" as its text.
            get { return m_headerColumn.IsIncludedInTable; }
            set { m_headerColumn.IsIncludedInTable = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has header row.
        /// </summary>
        /// <value>
        ///
        /// <c>true</c> if this instance has header row; otherwise, <c>false</c>.
        /// </value>
        public bool HasHeaderRow
        {
            get { return m_headerRow.IsIncludedInTable; }
            set { m_headerRow.IsIncludedInTable = value; }
        }

        /// <summary>
        /// Setting the number also stores its string form as the label component's text, e.g. 2
        /// becomes "2".
        /// </summary>
        public int ColumnLabelNumber
        {
            get { return m_columnLabel.ColumnShouldBeShown; }
            set { m_columnLabel.ColumnShouldBeShown = value; }
        }

        public int NumberOfColumns
        {
            get { return m_numberOfColumns; }
        }

        /// <summary>
        /// Worked example: a table built with 4 rows holds 7 components after generation, and 7 - 3
        /// gives 4.
        /// </summary>
        public int NumberOfRows
        {
            // The header and label components added at generation are not counted as rows.
            get { return m_settingsComponentsAdded ? m_componentList.Count - 3 : m_componentList.Count; }
        }
        #region public methods
        /// <summary>
        /// Adds a row.
        /// </summary>
        ///<param name="row">A ReportTableRow.</param>

        public void AddRow(ReportTableRow row)
        {
           // The width is checked against the row stored at key 0; an empty table accepts a row of
           // any width. For example, with 3-column rows in place, adding a 4-column row throws.
           if (m_componentList.Count == 0 || row.Count == ((ReportTableRow)m_componentList[0]).Count)
           {
               AddComponent(row);
           }
           else
           {
               ReportGenerationException exc
                    = new ReportGenerationException("ReportTable",
                        "The ReportTableRow provided does not have the right number of columns.");
               throw exc;
           }
        }

        public override void GenerateOutputNode (XmlDocument inputData, XmlDocument outputDocument)
        {
            // Settings components must be in the list before the loop below, so that they also
            // produce nodes.
            AddSettingsComponents();
            // With either document null, only the settings components are added and no output is
            // built.
            if (inputData != null && outputDocument != null)
            {
                // Keys 0 up to m_numberOfComponentsAdded - 1 are read directly, and each included
                // child builds its node first.
                for (int count = 0; count < m_numberOfComponentsAdded; count++)
                {
                    ReportComponent componentTemp = (ReportComponent)m_componentList[count];
                    if (componentTemp != null && componentTemp.IsIncludedInReport == true)
                    {
                        componentTemp.GenerateOutputNode(inputData, outputDocument);
                    }
                }

                // The table's state is computed only after every child has generated, with the
                // header-row flag passed to the base.
                SetAutoCompositeState(HasHeaderRow);

                if (State == EObjectState.ObjectStateUnapplicable)
                {
                    // The message comes from the report generation language resources and stands
                    // in for the whole table.
                    string unapplicableString = this.Services.Globalization.GetString
                        (Presentation.LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.TableUnapplicable");
                    ReportLineValue unapplicable = new ReportLineValue(unapplicableString);
                    unapplicable.State = EObjectState.ObjectStateEditable;

                    // The node takes the name of the value component, so this table is written as
                    // a value rather than a table element.
                    m_xmlNode = CreateNode(outputDocument, unapplicable.Name);
                    if (m_xmlNode != null)
                    {
                        unapplicable.GenerateOutputNode(inputData, outputDocument);
                        AppendChild(unapplicable.Node);
                        unapplicable.SetXmlState(unapplicable.CreateState(outputDocument));
                    }
                }
                else if (State != EObjectState.ObjectStatePending)
                {
                    // For a pending table neither branch runs and no new node is created here.
                    m_xmlNode = CreateNode(outputDocument, Name);
                    if (m_xmlNode != null)
                    {
                        for (int count = 0; count < m_numberOfComponentsAdded; count++)
                        {
                            ReportComponent componentTemp = (ReportComponent)m_componentList[count];
                            // Children without a node, or still pending, are left out of the table
                            // node.
                            if (componentTemp != null && componentTemp.IsIncludedInReport == true
                                && componentTemp.Node != null && componentTemp.State != EObjectState.ObjectStatePending) 
                            { 
                                AppendChild(componentTemp.Node);
                                // The XML state of each appended child is written only after the
                                // child is attached.
                                componentTemp.SetXmlState(componentTemp.CreateState(outputDocument));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the overload above, for output built without a test-result
        /// data document.
        /// </summary>
        public override void GenerateOutputNode(XmlDocument outputDocument)
        {
            AddSettingsComponents();
            // With a null output document, only the settings components are added.
            if (outputDocument != null)
            {
                for (int count = 0; count < m_numberOfComponentsAdded; count++)
                {
                    ReportComponent componentTemp = (ReportComponent)m_componentList[count];
                    if (componentTemp != null && componentTemp.IsIncludedInReport == true)
                    {
                        componentTemp.GenerateOutputNode(outputDocument);
                    }
                }
                // As in the other overload, the state is settled only after all children have
                // generated.
                SetAutoCompositeState(HasHeaderRow);

                if (State == EObjectState.ObjectStateUnapplicable)
                {
                    string unapplicableString = this.Services.Globalization.GetString
                        (Presentation.LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.TableUnapplicable");
                    ReportLineValue unapplicable = new ReportLineValue(unapplicableString);
                    unapplicable.State = EObjectState.ObjectStateEditable;

                    // Here too the unapplicable table becomes a single value-named node carrying
                    // the localized message.
                    m_xmlNode = CreateNode(outputDocument, unapplicable.Name);
                    if (m_xmlNode != null)
                    {
                        unapplicable.GenerateOutputNode(outputDocument);
                        AppendChild(unapplicable.Node);
                        unapplicable.SetXmlState(unapplicable.CreateState(outputDocument));
                    }
                }
                else if (State != EObjectState.ObjectStatePending)
                {
                    // A pending state skips this branch, so no table node is built.
                    m_xmlNode = CreateNode(outputDocument, Name);
                    if (m_xmlNode != null)
                    {
                        for (int count = 0; count < m_numberOfComponentsAdded; count++)
                        {
                            ReportComponent componentTemp = (ReportComponent)m_componentList[count];
                            // Only included, generated and non-pending children are attached.
                            if (componentTemp != null && componentTemp.IsIncludedInReport == true 
                                && componentTemp.Node != null && componentTemp.State != EObjectState.ObjectStatePending) 
                            {
                                AppendChild(componentTemp.Node);
                                componentTemp.SetXmlState(componentTemp.CreateState(outputDocument));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        private void AddSettingsComponents()
        {
            // The flag makes this idempotent across both GenerateOutputNode overloads and repeated
            // calls.
            if (m_settingsComponentsAdded)
            {
                return;
            }
            // Exactly three components are added here, which is the 3 that NumberOfRows subtracts
            // once this flag is set.
            AddComponent(m_headerColumn);
            AddComponent(m_headerRow);
            AddComponent(m_columnLabel);
            m_settingsComponentsAdded = true;
        }
    }
}
