using System;
using System.Collections;
using System.Xml;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
    //////////////////////////////////////////////////////////////
    //	Class Table Row
    //  ---------------
    //  The table row is the container that manages the items in a 
    //  specific row of a table.
    public class ReportTableRow : ReportComposite
    {
        #region Constructors

        //-----------------------------------------------------------------------
        // ReportTableRow
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Constructor for a row that takes a number of columns in the 
        /// ReportTable and initializes them as empty elements ready to
        /// have values supplied.  Variable content are usually replaced
        /// by real values during the report generation.
        /// </summary>
        public ReportTableRow(int numberOfColumns, ICommonServicesProvider servicesProvider)
            : base("ROW", servicesProvider)
        {
            // Initialise the columns in the row.
            for (int i = 0; i < numberOfColumns; i++)
            {
                // Each empty item is created with its own position, 0 to numberOfColumns - 1. A
                // zero or negative count gives a row with no columns, where every index lookup
                // throws.
                AddComponent(new ReportTableRowItem(i));
            }
        }

        #endregion

        #region Public functions

        //-----------------------------------------------------------------------
        // this[]
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Method to assist with setting the text value for a specific item (column)
        /// in this specific table row.
        /// Note : This assumes the table row items will have been initialised prior 
        /// to using this feature.
        /// </summary>
        public ReportTableRowItem this[int index]
        {
            get
            {
                // Any index without an existing key, including a negative one, raises
                // ReportGenerationException rather than a collection exception.
                if (m_componentList.ContainsKey(index))
                {
                    return (ReportTableRowItem)m_componentList[index];
                }
                else
                {
                    ReportGenerationException e = new ReportGenerationException("ReportTableRow",
                        "The item (column) index specified is out of bounds.");
                    throw e;
                }
            }

            set
            {
                // Only indices that already exist as keys are accepted. Assignment can replace a
                // column but never add one, so Count stays at the number given to the constructor.
                if (m_componentList.ContainsKey(index))
                {
                    // Items built from text alone keep column 0, so the setter stamps the slot's
                    // index onto the incoming item. For example, SetRow("a", "b") stores "b" with
                    // ItemColumnNumber 1 even though its constructor never set it.
                    value.ItemColumnNumber = index;
                    m_componentList[index] = value;
                }
                else
                {
                    ReportGenerationException e = new ReportGenerationException("ReportTableRow",
                        "The item (column) index specified is out of bounds." +
                        " The number of items (columns) per row cannot be changed once a ReportTableRow is created.");
                    throw e;
                }
            }
        }


        //-----------------------------------------------------------------------
        // Count
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// The number of Row Items in this table row.
        /// </summary>
        /// <remarks>This will be the same as the number of row items in all of the 
        /// rows for this table as the number of rows and columns is fixed for a table.</remarks>
        public int Count
        {
            // This count is fixed when the row is constructed, because the indexer setter only
            // replaces existing keys.
            get {	return m_componentList.Count;	}
        }


        //-----------------------------------------------------------------------
        // SetRow
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Method to set all the table row item values in one method call.
        /// This accepts a params array of strings and they are assigned in the
        /// same order given. If the number of values given exceeds the
        /// number of columns configured an exception will be thrown.
        /// </summary>
        /// <param name="rowItems">The strings to be assigned to the new table
        /// rows created.</param>
        public void SetRow(params string[] rowItems)
        {
            // Verify that the number of row items provided doesn't exceed the specified
            // number of columns.
            if (rowItems.Length <= this.m_componentList.Count)
            {
                // Set the number of row items provided.
                for(int i=0;i<rowItems.Length;i++)
                {
                    // Values fill columns from 0 upward. If fewer values are given than there are
                    // columns, the remaining columns keep their previous items. For example,
                    // SetRow("x") on a 3-column row changes only column 0. A null array fails at
                    // rowItems.Length, and a null element fails inside the text constructor.
                    this[i] = new ReportTableRowItem(rowItems[i]);
                }
            }
            else
            {
                // The check runs before any assignment, so an oversized call leaves the row
                // unchanged.
                ReportGenerationException e = new ReportGenerationException("ReportTableRow",
                    "The number row item values provided exceed the number of row items (columns)" +
                    " defined for this table row.");
                throw e;
            }
        }

        //-----------------------------------------------------------------------
        // GenerateOutputNode
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Generates a portion of the report file that corresponds to this
        /// object.
        /// </summary>
        /// <param name="inputData">The XML document containing the data to be used for the report. This will usually be a populated
        /// ibex result document.</param>
        /// <param name="outputDocument">A navigator on the report output document so that the object has enough
        /// information to insert itself into place.</param>
        public override void GenerateOutputNode(System.Xml.XmlDocument inputData, System.Xml.XmlDocument outputDocument)
        {
            base.GenerateOutputNode(inputData, outputDocument);
        }

        #endregion
    }


    //////////////////////////////////////////////////////////////
    //	Class Table Item
    //  ----------------
    //  The table item is the container that manages the values that
    //  go into individual columns of the table row.
    public class ReportTableRowItem : ReportComponentText
    {
        private int m_columnNumber;
        private string m_width;

        #region Constructors

        //-----------------------------------------------------------------------
        // ReportTableRowItem
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReportTableRowItem() : base("ITEM", "")
        {
        }


        //-----------------------------------------------------------------------
        // ReportTableRowItem
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Constructor that takes the column number as input.
        /// </summary>
        /// <param name="column_number"></param>
        public ReportTableRowItem(int column_number): base("ITEM", "")
        {
            // This constructor is the one a new row uses to place its empty cells. The text
            // constructors leave the column number at 0 until the row indexer sets it.
            m_columnNumber = column_number;
        }



        //-----------------------------------------------------------------------
        // ReportTableRowItem
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Constructor that takes text as input.
        /// </summary>
        /// <param name="text"></param>
        public ReportTableRowItem(string text): base("ITEM", text)
        {
            // Calling Equals on the text means a null text throws here instead of being stored.
            if(text.Equals(String.Empty))
            {
                this.Text = "";
            }
        }

        /// <summary>
        /// The text constructor runs first, then the width is stored. Constructors that take no
        /// width leave m_width unset.
        /// </summary>
        public ReportTableRowItem(string text, string width) : this(text)
        {
            this.m_width = width;
        }

        //-----------------------------------------------------------------------
        // ReportTableRowItem
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Constructor that takes text and a format string as input.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="mask"></param>
        public ReportTableRowItem(string text, ReportStringFormat mask) :  base("ITEM", text, mask)
        {
            if(text.Equals(String.Empty))
            {
                this.Text = "";
            }
        }


        /// <summary>
        /// Chains through the text constructor, so the empty-text handling applies before the
        /// modifiers list is attached.
        /// </summary>
        public ReportTableRowItem(string text, ArrayList modifiersList) : this(text)
        {
            this.ModfiersList = modifiersList;
        }

        /// <summary>
        /// Chains through the text-and-modifiers constructor, so both the text handling and the
        /// modifiers are set before the width.
        /// </summary>
        public ReportTableRowItem(string text, string width, ArrayList modifiersList)
            : this(text,modifiersList)
        {
            this.m_width = width;
        }

        /// <summary>
        /// The mask constructor runs first, then the modifiers list is attached.
        /// </summary>
        public ReportTableRowItem(string text, ReportStringFormat mask, ArrayList modifiersList)
            : this(text, mask)
        {
            this.ModfiersList = modifiersList;
        }

        #endregion

        #region Public functions

        //-----------------------------------------------------------------------
        // ItemColumnNumber
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Property to set or retrieve the value for the column number the row item belongs in.
        /// </summary>
        /// <remarks>The column number starts at zero.</remarks>
        public int ItemColumnNumber
        {
            get {	return m_columnNumber;	}
            set {	m_columnNumber = value;	}
        }

        /// <summary>
        /// The width is written unchanged as the WIDTH attribute when the item generates its
        /// output, so any units or format must already be in the string.
        /// </summary>
        public string ItemWidth
        {
            get { return m_width; }
            set { m_width = value;  }
        }

        //-----------------------------------------------------------------------
        // GenerateOutputNode
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Generates a portion of the report file that corresponds to this
        /// object.
        /// </summary>
        /// <param name="inputData">The XML document containing the data to be used for the report. This will usually be a populated
        /// ibex result document.</param>
        /// <param name="outputDocument">A navigator on the report output document so that the object has enough
        /// information to insert itself into place.</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// A null output document makes the call a no-op, and the base output is skipped as
			// well.
			if(outputDocument != null)
			{
				// Perform the inherited behaviour.
                base.GenerateOutputNode(inputData, outputDocument);

				// Add additional properties for this class.
				XmlAttribute itemColumnNo = outputDocument.CreateAttribute("COLUMN_NUMBER");
				// The stored column number is written as-is. It reflects the last value set,
				// either by the constructor or by the row indexer.
				itemColumnNo.Value = m_columnNumber.ToString();
				// The base call must run first because it is what this code relies on to make
				// m_xmlNode the node for this item. The column and width attributes are then
				// appended to that node, not to a new one.
				m_xmlNode.Attributes.Append(itemColumnNo);

                // A null or empty width writes no WIDTH attribute, while any other width is
                // written verbatim.
                if (!String.IsNullOrEmpty(m_width))
                {
                    XmlAttribute itemWidth = outputDocument.CreateAttribute("WIDTH");
                    itemWidth.Value = m_width;
                    m_xmlNode.Attributes.Append(itemWidth);
                }

			}
		}

        //-----------------------------------------------------------------------
        // GenerateOutputNode
        //-----------------------------------------------------------------------
        //
        /// <summary>
        /// Generates a portion of the report file that corresponds to this
        /// object.
        /// </summary>
        /// <param name="outputDocument">The report output document so that the object has enough
        /// information to insert itself into place.</param>
        public override void GenerateOutputNode(XmlDocument outputDocument)
        {
            // Same rules as the two-argument overload: a null document produces nothing, and the
            // base call must precede the attribute appends.
            if (outputDocument != null)
            {
                // Perform the inherited behaviour.
                base.GenerateOutputNode(outputDocument);

                // Add additional properties for this class.
                XmlAttribute itemColumnNo = outputDocument.CreateAttribute("COLUMN_NUMBER");
                itemColumnNo.Value = m_columnNumber.ToString();
                // Relies on m_xmlNode having been prepared by the base call just above.
                m_xmlNode.Attributes.Append(itemColumnNo);

                // As in the other overload, only a null or empty width suppresses the attribute.
                if (!String.IsNullOrEmpty(m_width))
                {
                    XmlAttribute itemWidth = outputDocument.CreateAttribute("WIDTH");
                    itemWidth.Value = m_width;
                    m_xmlNode.Attributes.Append(itemWidth);
                }
            }
        }

        #endregion
    }
}
