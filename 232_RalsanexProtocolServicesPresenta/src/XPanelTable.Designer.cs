using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Controls.Win;
	
namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class XPanelTable:UserControl
	{
		#region private variables
		#region Constant Variables
		private readonly int V_SCROLL_BAR_HEIGHT = SystemInformation.VerticalScrollBarWidth + 10;
		private readonly int HORIZONTAL_SCROLL_VALUE = 30;//pixels
		#endregion
		#region Member variables
		private int m_iNumOfRows = 1;
		private int m_iNumOfColumns = 1;
		private int m_iPadding = 2;
		private int m_iHighlightedRowIndex = -1;
		private int m_iMainRowHeight;
		private Point m_topLeftOfDetail;
		private bool m_bApproximateTable = true;
		private bool m_bHighlightOn = false;
		private bool m_bHorizontalHeaderRow = true;
		private bool m_bVerticalHeaderRow = false;
		
		private XPanel m_mainPanel;
		private Border3DStyle m_mainBorderStyle = Border3DStyle.Sunken;
		private Border3DStyle m_headerRowCellBorder = Border3DStyle.RaisedInner;
		private Border3DStyle m_detailCellBorder = Border3DStyle.Flat;

		private ArrayList m_arrayOfRows = null;
		private XPanelColumnSizeCollection m_arrayOfSizes = null;
		private ContentAlignment m_detailPanelTextAlign = ContentAlignment.MiddleLeft;
		private ContentAlignment m_headerPanelTextAlign = ContentAlignment.MiddleCenter;
		private Color m_detailCellBoderColor = Color.Black;
		private Color m_highlightOffColor = Color.White;
		private Color m_highlightOnColor = Color.Orange;

		private VScrollBar m_verticalScrollBar;
		private HScrollBar m_horizontalScrollBar;

		private Font m_headerFont;
		private Font m_detailFont;

		#endregion
		#endregion
		#region Public Properties
		#region Generic Properties by Kernos
		[DescriptionAttribute("Number of rows in the table"), DefaultValue(1)]
		public int Rows
		{
			get
			{
				return m_iNumOfRows;
			}
			set
			{
				if(value != m_iNumOfRows)
				{
					if(value <= 0)
					{
						throw new ArgumentOutOfRangeException("Number of rows", value, "Number of rows has to be bigger then 0");
					}
					m_iNumOfRows = value;
					updateDisplay();
				}
			}
		}

		[DescriptionAttribute("Number of columns in the table"), DefaultValue(1)]
		public int Columns
		{
			get
			{
				return m_iNumOfColumns;
			}
			set
			{
				if(value != m_iNumOfColumns)
				{
					if(value <= 0)
					{
						throw new ArgumentOutOfRangeException("Number of columns", value, "Number of columns has to be bigger then 0");
					}
					m_iNumOfColumns = value;
					updateDisplay();
				}
			}
		}

		[DescriptionAttribute("Sets the space, in pixels, between the border of table and the detail cells."), DefaultValue(2)]
		public int Padding
		{
			get
			{
				return m_iPadding;
			}
			set
			{
				if(value != m_iPadding)
				{
					if(value < 0)
					{
						throw new ArgumentOutOfRangeException("Padding", value, "Padding needs to be equal to or greater then 0");
					}
					m_iPadding = value;
					updateDisplay();
				}
			}
		}

		[DescriptionAttribute("Collection of sizes for the table. The number of elements in the list must equal 1 or the number of columns in the table")
		,	DesignerSerializationVisibility( DesignerSerializationVisibility.Content)]
		public XPanelColumnSizeCollection CellSizes
		{
			get
			{
				return m_arrayOfSizes;
			}
			set
			{
				if(value == null || value.Count == 0)
				{
					throw new ArgumentException("Cannot have an empty array of sizes", "CellSizes");
				}
				m_arrayOfSizes = value;
				updateDisplay();
			}
		}

		[DescriptionAttribute("Border style for the outside of the table"), DefaultValue(typeof(Border3DStyle), "Sunken")]
		public Border3DStyle MainPanelBorder
		{
			set
			{
				if(value != m_mainBorderStyle)
				{
					m_mainBorderStyle = value;
					updateDisplay();
				}
			}
			get
			{
				return m_mainBorderStyle;
			}
		}

		[DescriptionAttribute("Border style for the header row"), DefaultValue(typeof(Border3DStyle), "RaisedInner")]
		public Border3DStyle HeaderRowBorder
		{
			set
			{
				if(value != m_headerRowCellBorder)
				{
					m_headerRowCellBorder = value;
					updateDisplay();
				}
			}
			get
			{
				return m_headerRowCellBorder;
			}
		}

		[DescriptionAttribute("Border style for the detail cells"), DefaultValue(typeof(Border3DStyle), "Flat")]
		public Border3DStyle DetailCellBorder
		{
			set
			{
				if(value != m_detailCellBorder)
				{
					m_detailCellBorder = value;
					updateDisplay();
				}
			}
			get
			{
				return m_detailCellBorder;
			}
		}

		[DescriptionAttribute("If set to true the size of the table will be set according to the sizes of the columns, cleaner appearance"), DefaultValue(true)]
		public bool ApproximateTable
		{
			set
			{
				if(value != m_bApproximateTable)
				{
					m_bApproximateTable = value;
					updateDisplay();
				}
			}
			get
			{
				return m_bApproximateTable;
			}
		}

		[DescriptionAttribute("Determines wheter highlighting will be active for the table"), DefaultValue(false)]
		public bool HighlightOn
		{
			set
			{
				if(value != m_bHighlightOn)
				{
					m_bHighlightOn = value;
					updateDisplay();
				}
			}
			get
			{
				return m_bHighlightOn;
			}
		}
			
		[DescriptionAttribute("Determines wheter a horizontal header row will be displayed"), DefaultValue(true)]
		public bool HorizontalHeaderOn
		{
			set
			{
				if(value != m_bHorizontalHeaderRow)
				{
					m_bHorizontalHeaderRow = value;
					updateDisplay();
				}
			}
			get
			{
				return m_bHorizontalHeaderRow;
			}
		}

		[DescriptionAttribute("Determines wheter a vertical header column will be displayed"), DefaultValue(false)]
		public bool VerticalHeaderOn
		{
			set
			{
				if(value != m_bVerticalHeaderRow)
				{
					m_bVerticalHeaderRow = value;
					updateDisplay();
				}
			}
			get
			{
				return m_bVerticalHeaderRow;
			}
		}

		/// <summary>
		/// XPanel text alignment for the Header Row
		/// </summary>
		[DescriptionAttribute("Alignment applied to text of header"), DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
		public ContentAlignment HeaderRowTextAlign
		{
			set
			{
				if(value != m_headerPanelTextAlign)
				{
					m_headerPanelTextAlign = value;
					updateDisplay();
				}
			}
			get
			{
				return m_headerPanelTextAlign;
			}
		}

		/// <summary>
		///  XPanel text alignment for the Detail Row
		/// </summary>
		[DescriptionAttribute("Alignment applied to text of detail cells"),DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
		public ContentAlignment DetailTextAlign
		{
			set
			{
				if(value != m_detailPanelTextAlign)
				{
					m_detailPanelTextAlign = value;
					updateDisplay();
				}
			}
			get
			{
				return m_detailPanelTextAlign;
			}
		}

		[DescriptionAttribute("Color of the detail cell border")]
		public Color DetailCellBorderColor
		{
			set
			{
				if(value != m_detailCellBoderColor)
				{
					m_detailCellBoderColor = value;
					updateDisplay();
				}
			}
			get
			{
				return m_detailCellBoderColor;
			}
		}

		[DescriptionAttribute("Color of a row that has lost highlighting")]
		public Color HighlightOffColor
		{
			set
			{
				if(value != m_highlightOffColor)
				{
					m_highlightOffColor = value;
					updateDisplay();
				}
			}
			get
			{
				return m_highlightOffColor;
			}
		}

		[DescriptionAttribute("Color of a row that is highlighted")]
		public Color HighlightOnColor
		{
			set
			{
				if(value != m_highlightOnColor)
				{
					m_highlightOnColor = value;
					updateDisplay();
				}
			}
			get
			{
				return m_highlightOnColor;
			}
		}
		#endregion
		#region Others
		public XPanel this[int row, int column]
		{
			get
			{
				if(row < 0 || row >= m_arrayOfRows.Count)
				{
					throw new ArgumentException("Invalid row number", "Row");
				}

				XPanelRow tmpRow = (XPanelRow) (m_arrayOfRows[row]);
				
				if(column < 0 || column >= tmpRow.Count)
				{
					throw new ArgumentException("Invalid column number", "Column");
				}

				return tmpRow[column];
			}
			set
			{
				if(row < 0 || row >= m_arrayOfRows.Count)
				{
					throw new ArgumentException("Invalid row number", "Row");
				}

				ArrayList tmpRow = (ArrayList) (m_arrayOfRows[row]);
				
				if(column < 0 || column >= tmpRow.Count)
				{
					throw new ArgumentException("Invalid column number", "Column");
				}

				tmpRow[column] = value;
			}
		}
		#region XPanel Customization
		
			#region XPanel Text Fonts
			/// <summary>
			/// Gets and sets the font to be used when creating or displaying text within the XPanel cells and row headers
			/// </summary>
			[DescriptionAttribute("Font for text in the header cells")]
			public Font HeaderFont
			{
				set
				{
					if(value != m_headerFont)
					{
						m_headerFont = value;
						updateDisplay();
					}
				}
				get
				{
					return m_headerFont;
				}
			}

			/// <summary>
			/// Gets and sets the font to be used when creating or displaying text within the XPanel cells in the detail row
			/// </summary>
			[DescriptionAttribute("Font for text in the detail cells")]
			public Font DetailFont
			{
				set
				{
					if(value != m_detailFont)
					{
						m_detailFont = value;
						updateDisplay();
					}
				}
				get
				{
					return m_detailFont;
				}
			}
			#endregion
		#endregion
		#endregion
		#region Events
		//event fields
		private event HighlightEventHandler m_highlightRowEvent;

		//events
		public event HighlightEventHandler HighlightedRow 
			{	add				{ m_highlightRowEvent += value; }
				remove			{ m_highlightRowEvent -= value; }
			}	
		#endregion

		#endregion	
		#region Private methods
		public new void Dispose()
		{
			XPanelRow tmpCurrRow;
			int arrayCount = m_arrayOfRows.Count;

			for(int i=0;i<arrayCount;i++)
			{
				tmpCurrRow = (XPanelRow) m_arrayOfRows[i];
				tmpCurrRow.Dispose();
			}

			m_arrayOfRows.Clear();

			base.Dispose();
		}

		/// <summary>
		/// Set default for borders
		/// </summary>
		public void SetDefaultBorders()
		{
			m_detailCellBorder = Border3DStyle.Flat;
			m_mainBorderStyle = Border3DStyle.Sunken;
			m_headerRowCellBorder = Border3DStyle.RaisedInner;
		}

		public void AddRowToDetailTable()
		{
			m_arrayOfRows.Add(createRow(m_arrayOfRows.Count));
			m_iNumOfRows++;
			updateDisplay();
		}

		public void OtherTableHasFocus()
		{
			if(m_iHighlightedRowIndex != -1)
			{
				XPanelRow tmpRow = (XPanelRow) (m_arrayOfRows[m_iHighlightedRowIndex]);
				tmpRow.SetHighlight(XPanelRow.XPanelHighlightState.LostFocus);
			}
		}

		/// <summary>
		/// Approximated size of the table sets the size of the main panel that will be in the field inside the user control
		/// </summary>
		private void setMainPanelSize()
		{
			if(this.m_bApproximateTable)
			{// arrange table sizes according to rows and columns and cell sizes
				int tmpHeight;

				tmpHeight = m_iMainRowHeight;//detail row height
				
				//set main panel height
				m_mainPanel.Height = (m_iNumOfRows * tmpHeight) + (2 * m_iPadding);

				int totalLength =0;

				//add padding
				totalLength = (2 * m_iPadding);

				if(m_arrayOfSizes.Count == 1)
				{//all width cells are same
					totalLength += (m_arrayOfSizes[0].Width * m_iNumOfColumns);
				}
				else
				{//have to consider different width cells
					foreach(Size tmpSize in m_arrayOfSizes)
					{
						totalLength += tmpSize.Width;
					}
				}
				m_mainPanel.Width = totalLength;

				//check to see that the size has changed
				if((m_mainPanel.Size.Height != this.Size.Height) || (m_mainPanel.Size.Width != this.Size.Width))
				{
					this.Size = m_mainPanel.Size;
				}
			}
			else
				{// table size is fixed, the main panel takes the size of the control
					if(this.Size.IsEmpty)
					{
						throw new ArgumentException("Size can not be set to 0", "Size");
					}

					m_mainPanel.Size = this.Size;
					
				}
		}
		#region Scrolling
		private void createScrollBars(Control container)
		{
			if(this.AutoScroll)
			{
				int total = 0;
				int numberLargeChanges = 0;

				//calculate total vertical
				total = (m_iPadding * 2) + (m_iNumOfRows * m_iMainRowHeight);
				
				if(total > container.Height && m_verticalScrollBar == null)
				{
					//add scroll bar
					m_verticalScrollBar = new VScrollBar();
					m_verticalScrollBar.Dock = DockStyle.Right;
					m_verticalScrollBar.Name = "VerticalScrollBar";
					m_verticalScrollBar.Scroll += new ScrollEventHandler(handleVerticalScroll);
					container.Controls.Add(m_verticalScrollBar);
				}
				
				//check to see if a horizontal scroll needs to be added aswell
				int totalWidth = m_iPadding + ((XPanelRow) m_arrayOfRows[0]).Right;

				if(m_verticalScrollBar != null)
				{
					totalWidth+= V_SCROLL_BAR_HEIGHT;
				}

				if(totalWidth > container.Width && m_horizontalScrollBar == null)
				{
					//display horizontal scroll bar
					m_horizontalScrollBar = new HScrollBar();
					m_horizontalScrollBar.Dock = DockStyle.Bottom;
					m_horizontalScrollBar.Name = "HorizontalScrollBar";
					m_horizontalScrollBar.Scroll += new ScrollEventHandler(handlesHorizontalScroll);

					numberLargeChanges = ((totalWidth - container.Width)/HORIZONTAL_SCROLL_VALUE);
					numberLargeChanges++;

					m_horizontalScrollBar.Minimum = 0;
					m_horizontalScrollBar.Maximum = numberLargeChanges;
					m_horizontalScrollBar.SmallChange = 1;
					m_horizontalScrollBar.LargeChange = numberLargeChanges/3;

					container.Controls.Add(m_horizontalScrollBar);

				}

				//set values for the vscroll
				if(m_verticalScrollBar != null)
				{
					if(m_horizontalScrollBar != null)
					{
						numberLargeChanges = (total - (container.Height - V_SCROLL_BAR_HEIGHT )) / m_iMainRowHeight;
					}
					else
					{
						numberLargeChanges = (total - container.Height) / m_iMainRowHeight;
					}
					
					numberLargeChanges++;
					m_verticalScrollBar.Minimum = 0;
					m_verticalScrollBar.Maximum = numberLargeChanges;
					m_verticalScrollBar.SmallChange = 1;
					m_verticalScrollBar.LargeChange = 1;
					m_verticalScrollBar.BringToFront();
				}

				if(m_horizontalScrollBar != null)
				{
					m_horizontalScrollBar.BringToFront();
				}
			}//if autoscroll true
		}

		private void handleVerticalScroll(Object sender, ScrollEventArgs e)
		{
			this.SuspendLayout();

			XPanelRow tmpRow;
			int tmpPosition = 0;

			for(int i=0;i<m_arrayOfRows.Count;i++)
			{
				tmpRow = (XPanelRow) m_arrayOfRows[i];

				if(tmpRow.RowType == XPanelRow.XPanelRowType.Header || tmpRow.RowType == XPanelRow.XPanelRowType.Footer)
				{//Header or Footer Row
					//reposition without much consideration for seting values
					m_topLeftOfDetail.Y = tmpRow[0].Bottom;
				}
				else
				{//repositon the detail rows
					tmpPosition = (i * tmpRow.RowHeight) + m_iPadding - (e.NewValue * tmpRow.RowHeight);

					//Check padding possition with location of detail rows
					if(tmpPosition < m_topLeftOfDetail.Y)
					{
						tmpRow.Top = (m_topLeftOfDetail.Y - (tmpRow.RowHeight));
					}
					else
					{	
						tmpRow.Top = (i * tmpRow.RowHeight) + m_iPadding - (e.NewValue * tmpRow.RowHeight);
					}
				}
			}
			
			this.ResumeLayout();
			updateDisplay();
		}

		private void handlesHorizontalScroll(Object sender, ScrollEventArgs e)
		{
			this.SuspendLayout();

			XPanelRow tmpRow;

			for(int i=0;i<m_arrayOfRows.Count;i++)
			{
				tmpRow = (XPanelRow) m_arrayOfRows[i];

				//figure the x position
				tmpRow.Left += (((m_horizontalScrollBar.Value - e.NewValue)) * HORIZONTAL_SCROLL_VALUE);
			}

			this.ResumeLayout();
			updateDisplay();
		}

		#endregion

		#region events
		private void HiglightingHandler(object sender, HighLightEventArgs args)
		{
			//a highlighted row may already exist just dehighlight - workaround for mouse capture - implicit showing
			if(m_iHighlightedRowIndex != args.Index && m_iHighlightedRowIndex != -1)
			{
				XPanelRow tmpRow = (XPanelRow) m_arrayOfRows[m_iHighlightedRowIndex];
				tmpRow.SetHighlight(XPanelRow.XPanelHighlightState.Off);
			}
			
			m_iHighlightedRowIndex = args.Index;
			
			//trigger highlight event;
			if(m_highlightRowEvent != null)
			{
				m_highlightRowEvent(this, new HighLightEventArgs(args.Index, args.HighlightColor));
			}
		}

		private void formatVerticalHeaderColumn()
		{
			if(m_bVerticalHeaderRow)
			{
				for(int i=0;i<m_arrayOfRows.Count;i++)
				{
					this[i,0].PanelBorder = m_headerRowCellBorder;
					this[i,0].Font = m_headerFont;
				}
			}
		}

		private void formatHorizontalHeaderRow()
		{
			if(m_bHorizontalHeaderRow)
			{
				XPanelRow tmpRow = (XPanelRow) m_arrayOfRows[0];
				tmpRow.RowType = XPanelRow.XPanelRowType.Header;
				
				foreach(XPanel tmpPanel in tmpRow)
				{
					tmpPanel.PanelBorder = m_headerRowCellBorder;
					tmpPanel.Font = m_headerFont;
					tmpPanel.TextAlign = m_headerPanelTextAlign;
				}
			}
		}

		private void determineRowHeight()
		{
			if(m_arrayOfSizes.Count > 0)
			{
				m_iMainRowHeight = m_arrayOfSizes[0].Height;
			}
		}
		#endregion
		#endregion
		#region Constructor
		protected override void OnPaint(PaintEventArgs e)
		{
			if(isTableValid())
			{
				updateDisplay();	
			}
			base.OnPaint (e);
		}

		private void updateDisplay()
		{
			//don't update the display as it has not been fully validated
			if(!isTableValid())
			{
				return;
			}

			this.SuspendLayout();

			//set the Height of a Row, which is the same as the height of a cell - for now
			determineRowHeight();

			//set main panel size
			setMainPanelSize();
			//main panel border
			m_mainPanel.PanelBorder = m_mainBorderStyle;

			//update rows in the rows arrayList
			if(m_iNumOfRows != m_arrayOfRows.Count)
			{
				if(m_iNumOfRows < m_arrayOfRows.Count)
				{//Rows have been reduced
					int extraRows = (m_arrayOfRows.Count - m_iNumOfRows);
					for(int i = m_iNumOfRows;i<m_arrayOfRows.Count;i++)
					{
						((XPanelRow) m_arrayOfRows[i]).Dispose();
					}
					m_arrayOfRows.RemoveRange(m_iNumOfRows, extraRows);
				}
				else
				{//Rows have been increased
					for(int i = m_arrayOfRows.Count;i<m_iNumOfRows;i++)
					{
						m_arrayOfRows.Add(createRow(i));
					}
				}
			}//else no change was made do nothing

			//update columns in rows
			for(int i=0;i<m_arrayOfRows.Count;i++)
			{
				XPanelRow tmpRow = (XPanelRow) m_arrayOfRows[i];
				tmpRow.NumberOfColumns = m_iNumOfColumns;
				tmpRow.UpdateDisplay();
			}

			//format table
			formatHorizontalHeaderRow();
			formatVerticalHeaderColumn();

			//Create scroll bars if necessary
			createScrollBars(m_mainPanel);

			this.ResumeLayout();
		}
		
		private XPanelRow createRow(int rowIndex)
		{
			XPanelRow tmpRow;

			//create row
			tmpRow = new XPanelRow(XPanelRow.XPanelRowType.Detail, m_arrayOfSizes, rowIndex, m_mainPanel);
			//set positions
			tmpRow.NumberOfColumns = m_iNumOfColumns;
			tmpRow.BorderColor = m_detailCellBoderColor;
			tmpRow.PanelBorder = m_detailCellBorder;
			tmpRow.TextAlign = m_detailPanelTextAlign;
			tmpRow.TextFont = m_detailFont;
			tmpRow.PanelBorder = m_detailCellBorder;
			tmpRow.TopLeft = determineTopLeft(rowIndex);
			tmpRow.HighlightOn = m_bHighlightOn;
			tmpRow.HighlightOnColor = m_highlightOnColor;
			tmpRow.HighlightOffColor = m_highlightOffColor;

			//highlight events
			if(m_bHighlightOn)
			{
				//the following will trigger a state where the dable must called to dehighlight the OLD 
				//row that was already highlighted
				tmpRow.HighlightedRow +=new HighlightEventHandler(HiglightingHandler);
			}

			return tmpRow;
		}

		private Point determineTopLeft(int rowIndex)
		{
			Point tmpPoint = new Point(0,0);

			tmpPoint.X = this.m_iPadding;
			tmpPoint.Y = this.m_iPadding + (rowIndex * m_iMainRowHeight);

			return tmpPoint;
		}

		private void InitializeComponent()
		{
			this.Name = "XPanelTable";
			this.Size = new System.Drawing.Size(312, 144);
		}

		public XPanelTable()
		{
			InitializeComponent();
		}

		private bool isTableValid()
		{
			bool tableOk = false;
			if(m_arrayOfSizes != null && m_arrayOfRows != null)
			{
				if(m_arrayOfSizes.Count == 1 || (m_arrayOfSizes.Count == m_iNumOfColumns))
				{
					tableOk = true;
				}
			}

			return tableOk;
		}
		#endregion
	}
}//namespace
