/*
 * Builds a Windows Forms diagnostic page on top of PageBase. It has test-type and signal
 * dropdowns, a start button with an LED, a results table, and caption/answer label pairs for
 * status, result, completion and elapsed time. All values it sets are fixed designer values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Services;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Protocol.Services.Presentation.UI;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Summary description for PageToolsDiagnosticBase.
	/// </summary>
	public class PageToolsDiagnosticBase : PageBase
	{
		private XComboBox m_cbTestType;
		private XComboBox m_cbSignal;
		/// <summary>
		/// Each answer label shares its caption's x position and width and sits 24 pixels below it
		/// (328 against 304), in bold blue.
		/// </summary>
		private Label m_lblTimeAnswer;
		private Label m_lblPercentageAnswer;
		private Label m_lblResultAnswer;
		private Label m_lblStatusAnswer;
		private Label m_lblTime;
		private Label m_lblPercentage;
		private Label m_lblResult;
		private Label m_lblStatus;
		private Label m_lblSignal;
		private Label m_lblTestType;
		private Label m_lblListViewTitle;
		/// <summary>
		/// Four columns: the first is 94 pixels wide and the other three are 164, giving 13 rows of
		/// 18-pixel cells.
		/// </summary>
		private XPanelTable	m_resultsTable;
		private XLedButton m_btnStart;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PageToolsDiagnosticBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent runs after the base constructor because it renames m_SepTitle and
		/// m_bttnPanelConfig, which PageBase supplies.
		/// </summary>
		public PageToolsDiagnosticBase(TopFolder topFolderInstance, uint PagePosIndex) : 
			base(topFolderInstance, PagePosIndex)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The owned components are released only on an explicit dispose; the base class is
			// disposed on every path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cbTestType = new Ralsanex.Kernos.UI.Controls.Win.XComboBox();
			this.m_cbSignal = new Ralsanex.Kernos.UI.Controls.Win.XComboBox();
			this.m_lblTimeAnswer = new System.Windows.Forms.Label();
			this.m_lblPercentageAnswer = new System.Windows.Forms.Label();
			this.m_lblResultAnswer = new System.Windows.Forms.Label();
			this.m_lblStatusAnswer = new System.Windows.Forms.Label();
			this.m_lblTime = new System.Windows.Forms.Label();
			this.m_lblPercentage = new System.Windows.Forms.Label();
			this.m_lblResult = new System.Windows.Forms.Label();
			this.m_lblStatus = new System.Windows.Forms.Label();
			this.m_lblSignal = new System.Windows.Forms.Label();
			this.m_lblTestType = new System.Windows.Forms.Label();
			this.m_lblListViewTitle = new System.Windows.Forms.Label();
			this.m_btnStart = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.m_resultsTable = new Ralsanex.Protocol.Services.Presentation.UI.XPanelTable();
			this.SuspendLayout();
			// 
			// m_bttnPanelConfig
			// 
			this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
			// 
			// m_SepTitle
			// 
			this.m_SepTitle.Name = "m_SepTitle";
			this.m_SepTitle.Text = "Diagnostic";
			// 
			// m_cbTestType
			// 
			this.m_cbTestType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_cbTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbTestType.ItemHeight = 15;
			this.m_cbTestType.Items.AddRange(new object[] {
															   "Item 1",
															   "Item2"});
			this.m_cbTestType.ListItemHeight = 28;
			this.m_cbTestType.Location = new System.Drawing.Point(16, 64);
			this.m_cbTestType.Name = "m_cbTestType";
			this.m_cbTestType.Size = new System.Drawing.Size(158, 24);
			this.m_cbTestType.TabIndex = 9;
			this.m_cbTestType.TextTrimMode = System.Drawing.StringTrimming.Word;
			// 
			// m_cbSignal
			// 
			this.m_cbSignal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_cbSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbSignal.ItemHeight = 15;
			this.m_cbSignal.Items.AddRange(new object[] {
															 "Item 1",
															 "Item2"});
			this.m_cbSignal.ListItemHeight = 28;
			this.m_cbSignal.Location = new System.Drawing.Point(16, 120);
			this.m_cbSignal.Name = "m_cbSignal";
			this.m_cbSignal.Size = new System.Drawing.Size(158, 24);
			this.m_cbSignal.TabIndex = 10;
			this.m_cbSignal.TextTrimMode = System.Drawing.StringTrimming.Word;
			// 
			// m_lblTimeAnswer
			// 
			this.m_lblTimeAnswer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblTimeAnswer.ForeColor = System.Drawing.Color.Blue;
			this.m_lblTimeAnswer.Location = new System.Drawing.Point(616, 328);
			this.m_lblTimeAnswer.Name = "m_lblTimeAnswer";
			this.m_lblTimeAnswer.Size = new System.Drawing.Size(120, 16);
			this.m_lblTimeAnswer.TabIndex = 11;
			this.m_lblTimeAnswer.Text = "1";
			this.m_lblTimeAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblPercentageAnswer
			// 
			this.m_lblPercentageAnswer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblPercentageAnswer.ForeColor = System.Drawing.Color.Blue;
			this.m_lblPercentageAnswer.Location = new System.Drawing.Point(472, 328);
			this.m_lblPercentageAnswer.Name = "m_lblPercentageAnswer";
			this.m_lblPercentageAnswer.Size = new System.Drawing.Size(104, 16);
			this.m_lblPercentageAnswer.TabIndex = 12;
			this.m_lblPercentageAnswer.Text = "100";
			this.m_lblPercentageAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblResultAnswer
			// 
			this.m_lblResultAnswer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblResultAnswer.ForeColor = System.Drawing.Color.Blue;
			this.m_lblResultAnswer.Location = new System.Drawing.Point(328, 328);
			this.m_lblResultAnswer.Name = "m_lblResultAnswer";
			this.m_lblResultAnswer.Size = new System.Drawing.Size(104, 16);
			this.m_lblResultAnswer.TabIndex = 13;
			this.m_lblResultAnswer.Text = "Successful";
			this.m_lblResultAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblStatusAnswer
			// 
			this.m_lblStatusAnswer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblStatusAnswer.ForeColor = System.Drawing.Color.Blue;
			this.m_lblStatusAnswer.Location = new System.Drawing.Point(184, 328);
			this.m_lblStatusAnswer.Name = "m_lblStatusAnswer";
			this.m_lblStatusAnswer.Size = new System.Drawing.Size(104, 16);
			this.m_lblStatusAnswer.TabIndex = 14;
			this.m_lblStatusAnswer.Text = "Inactive";
			this.m_lblStatusAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblTime
			// 
			this.m_lblTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblTime.Location = new System.Drawing.Point(616, 304);
			this.m_lblTime.Name = "m_lblTime";
			this.m_lblTime.Size = new System.Drawing.Size(120, 16);
			this.m_lblTime.TabIndex = 15;
			this.m_lblTime.Text = "Time Elapsed (secs)";
			this.m_lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblPercentage
			// 
			this.m_lblPercentage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblPercentage.Location = new System.Drawing.Point(472, 304);
			this.m_lblPercentage.Name = "m_lblPercentage";
			this.m_lblPercentage.Size = new System.Drawing.Size(104, 16);
			this.m_lblPercentage.TabIndex = 16;
			this.m_lblPercentage.Text = "Completion %";
			this.m_lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblResult
			// 
			this.m_lblResult.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblResult.Location = new System.Drawing.Point(328, 304);
			this.m_lblResult.Name = "m_lblResult";
			this.m_lblResult.Size = new System.Drawing.Size(104, 16);
			this.m_lblResult.TabIndex = 17;
			this.m_lblResult.Text = "Result";
			this.m_lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblStatus
			// 
			this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblStatus.Location = new System.Drawing.Point(184, 304);
			this.m_lblStatus.Name = "m_lblStatus";
			this.m_lblStatus.Size = new System.Drawing.Size(104, 16);
			this.m_lblStatus.TabIndex = 18;
			this.m_lblStatus.Text = "Status";
			this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblSignal
			// 
			this.m_lblSignal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblSignal.Location = new System.Drawing.Point(16, 104);
			this.m_lblSignal.Name = "m_lblSignal";
			this.m_lblSignal.Size = new System.Drawing.Size(158, 16);
			this.m_lblSignal.TabIndex = 20;
			this.m_lblSignal.Text = "Signal";
			// 
			// m_lblTestType
			// 
			this.m_lblTestType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblTestType.Location = new System.Drawing.Point(16, 45);
			this.m_lblTestType.Name = "m_lblTestType";
			this.m_lblTestType.Size = new System.Drawing.Size(158, 16);
			this.m_lblTestType.TabIndex = 21;
			this.m_lblTestType.Text = "Test Type";
			// 
			// m_lblListViewTitle
			// 
			this.m_lblListViewTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblListViewTitle.Location = new System.Drawing.Point(296, 24);
			this.m_lblListViewTitle.Name = "m_lblListViewTitle";
			this.m_lblListViewTitle.Size = new System.Drawing.Size(304, 16);
			this.m_lblListViewTitle.TabIndex = 23;
			this.m_lblListViewTitle.Text = "Self Diagnostic Results";
			this.m_lblListViewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_btnStart
			// 
			this.m_btnStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnStart.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnStart.LedAutoOnOff = true;
			this.m_btnStart.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
			this.m_btnStart.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.m_btnStart.LedOnColor = System.Drawing.Color.Lime;
			this.m_btnStart.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.m_btnStart.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedRectangular;
			this.m_btnStart.LedSize = new System.Drawing.Size(16, 16);
			this.m_btnStart.Location = new System.Drawing.Point(16, 176);
			this.m_btnStart.Name = "m_btnStart";
			this.m_btnStart.Size = new System.Drawing.Size(104, 40);
			this.m_btnStart.TabIndex = 24;
			this.m_btnStart.Text = "Start Test";
			this.m_btnStart.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_resultsTable
			// 
			this.m_resultsTable.CellSizes.Add(new System.Drawing.Size(94, 18));
			this.m_resultsTable.CellSizes.Add(new System.Drawing.Size(164, 18));
			this.m_resultsTable.CellSizes.Add(new System.Drawing.Size(164, 18));
			this.m_resultsTable.CellSizes.Add(new System.Drawing.Size(164, 18));
			this.m_resultsTable.Columns = 4;
			this.m_resultsTable.DetailCellBorderColor = System.Drawing.Color.DarkGray;
			this.m_resultsTable.DetailFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_resultsTable.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_resultsTable.HighlightOffColor = System.Drawing.SystemColors.ControlLight;
			this.m_resultsTable.HighlightOnColor = System.Drawing.SystemColors.Highlight;
			this.m_resultsTable.Location = new System.Drawing.Point(184, 48);
			this.m_resultsTable.Name = "m_resultsTable";
			this.m_resultsTable.Rows = 13;
			this.m_resultsTable.Size = new System.Drawing.Size(590, 238);
			this.m_resultsTable.TabIndex = 26;
			// 
			// PageToolsDiagnosticBase
			// 
			this.Controls.Add(this.m_resultsTable);
			this.Controls.Add(this.m_btnStart);
			this.Controls.Add(this.m_lblListViewTitle);
			this.Controls.Add(this.m_lblTestType);
			this.Controls.Add(this.m_lblSignal);
			this.Controls.Add(this.m_lblStatus);
			this.Controls.Add(this.m_lblResult);
			this.Controls.Add(this.m_lblPercentage);
			this.Controls.Add(this.m_lblTime);
			this.Controls.Add(this.m_lblStatusAnswer);
			this.Controls.Add(this.m_lblResultAnswer);
			this.Controls.Add(this.m_lblPercentageAnswer);
			this.Controls.Add(this.m_lblTimeAnswer);
			this.Controls.Add(this.m_cbSignal);
			this.Controls.Add(this.m_cbTestType);
			this.Name = "PageToolsDiagnosticBase";
			this.Size = new System.Drawing.Size(782, 499);
			this.Controls.SetChildIndex(this.m_cbTestType, 0);
			this.Controls.SetChildIndex(this.m_cbSignal, 0);
			this.Controls.SetChildIndex(this.m_lblTimeAnswer, 0);
			this.Controls.SetChildIndex(this.m_lblPercentageAnswer, 0);
			this.Controls.SetChildIndex(this.m_lblResultAnswer, 0);
			this.Controls.SetChildIndex(this.m_lblStatusAnswer, 0);
			this.Controls.SetChildIndex(this.m_lblTime, 0);
			this.Controls.SetChildIndex(this.m_lblPercentage, 0);
			this.Controls.SetChildIndex(this.m_lblResult, 0);
			this.Controls.SetChildIndex(this.m_lblStatus, 0);
			this.Controls.SetChildIndex(this.m_lblSignal, 0);
			this.Controls.SetChildIndex(this.m_lblTestType, 0);
			this.Controls.SetChildIndex(this.m_lblListViewTitle, 0);
			this.Controls.SetChildIndex(this.m_btnStart, 0);
			this.Controls.SetChildIndex(this.m_SepTitle, 0);
			this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
			this.Controls.SetChildIndex(this.m_resultsTable, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
