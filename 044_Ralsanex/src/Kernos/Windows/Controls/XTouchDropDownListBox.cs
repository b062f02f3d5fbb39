/*
 * Pairs a detailed list view with a ScrollerControl at its right edge and keeps the list's single
 * column as wide as the space the scroller leaves. ShowScroller shows or hides the scroller and
 * resizes the list and column to match. While the scroller is shown, updateScrollerPosition moves
 * a selected row that lies past the first page onto the last visible line, and OnResize repeats
 * the sizing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	public class XTouchDropDownListBox : System.Windows.Forms.UserControl
	{
		#region constructor

		public XTouchDropDownListBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Default column 
			m_listBox.Columns.Add(new XColumnHeader());
			// With the designer sizes of 347 and 50, the column starts 297 pixels wide.
			m_listBox.Columns[0].Width	= Width-m_scroller.Width;

			m_scroller.CanGetFocus	= false;

			DoubleBuffered	= true;
			ResizeRedraw	= true;
		}

		#endregion

		#region public properties

		public XSortableDetailedListView ListBox { get { return m_listBox; } }
		public bool ShowScroller 
		{
			get
			{
				return m_scroller.Visible;
			}
			set 
			{
				if (value)
				{
					m_scroller.Visible = true;
					m_listBox.Width = Width-m_scroller.Width;
					if(ListBox.Columns.Count > 0)
					{
						ListBox.Columns[0].Width = Width-m_scroller.Width;
						ListBox.Invalidate();
					}
					updateScrollerPosition();

				}
				else
				{
					m_scroller.Visible = false;
					m_listBox.Width = Width;
					if(ListBox.Columns.Count > 0)
					{
						ListBox.Columns[0].Width = Width;
						ListBox.Invalidate();
					}
				}
			}
		}

		private void updateScrollerPosition()
		{
			if(m_scroller != null && m_scroller.Visible)
			{
				int boxHeight = ListBox.Height;
				// Scrolls only when the selected row lies past the first page, putting it on the
				// last visible line: a 213-pixel list with 30-pixel rows holds 7, so SelectedIndex
				// 10 sets CurrentPosition to 10 - 7 + 1 = 4.
				int itemPerPage = boxHeight/ListBox.ItemHeight;
				int selectedIndex = ListBox.SelectedIndex;

				if(selectedIndex > itemPerPage-1)
				{
					m_scroller.CurrentPosition = selectedIndex-itemPerPage + 1;
				}
			}
		}
		#endregion

		#region override

		/// <summary>
		/// On every resize, the column keeps the width left beside the scroller, and a shown
		/// scroller is stretched to the full height.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);

			if(m_listBox.Columns.Count > 0)
			{
				if (m_scroller.Visible)
				{
					m_listBox.Columns[0].Width = Width-m_scroller.Width;
					m_scroller.Height = Height;
					updateScrollerPosition();
				}
				else
				{
					m_listBox.Columns[0].Width = Width;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
           this.m_listBox = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scroller = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.SuspendLayout();
            // 
            // m_listBox
            // 
            this.m_listBox.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_listBox.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listBox.AutoAlternateRowsBackColor = false;
            this.m_listBox.ColumnHeadersHeight = 30;
            this.m_listBox.DrawEditionArrow = true;
            this.m_listBox.ItemHeight = 32;
            this.m_listBox.Location = new System.Drawing.Point(0, 0);
            this.m_listBox.MultiSelectable = false;
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.ScrollerControl = this.m_scroller;
            this.m_listBox.Selectable = true;
            this.m_listBox.SelectItemOnMouseMove = false;
            this.m_listBox.ShowColumnHeaders = false;
            this.m_listBox.Size = new System.Drawing.Size(299, 418);
            this.m_listBox.TabIndex = 0;
            this.m_listBox.TimedUpdates = false;
            this.m_listBox.UpdatesInterval = 1000;
            // 
            // m_scroller
            // 
            this.m_scroller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_scroller.AvsRegistrationName = null;
            this.m_scroller.LineScrolling = true;
            this.m_scroller.Location = new System.Drawing.Point(298, 0);
            this.m_scroller.MaxPosition = 0;
            this.m_scroller.Name = "m_scroller";
            this.m_scroller.ScrollerShape = Ralsanex.Kernos.Windows.Controls.ScrollerShape.NoRoundedCorner;
            this.m_scroller.Size = new System.Drawing.Size(50, 418);
            this.m_scroller.TabIndex = 0;
            this.m_scroller.TabStop = false;
            // 
            // XTouchDropDownListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_listBox);
            this.Controls.Add(this.m_scroller);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "XTouchDropDownListBox";
            this.Size = new System.Drawing.Size(347, 418);
            this.ResumeLayout(false);
        }
        #endregion

		#region private members

		private System.ComponentModel.IContainer components;
		private XSortableDetailedListView m_listBox;
		private ScrollerControl m_scroller;

		#endregion
    }
}
