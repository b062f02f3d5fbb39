using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Kernos.UI.Controls.Win.IqsControls
{
	/// <summary>
	/// A radio button that is drawn as a tab of a side menu.
	/// </summary>
	public class SideMenuTab : System.Windows.Forms.RadioButton
	{
		#region Constructor, Dispose
		public SideMenuTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set double buffering - Note: This Windows Forms control is not double buffered by default. 
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); 
			// UserPaint and AllPaintingInWmPaint let OnPaint draw the whole tab without background
			// flicker. ResizeRedraw repaints fully on resize because the image is built at the
			// control's size.
			this.SetStyle(ControlStyles.UserPaint, true); 
			this.SetStyle(ControlStyles.ResizeRedraw, true); 
			this.SetStyle(ControlStyles.DoubleBuffer, true); 

			//Instantiate the tabitem
			item1 = new SideMenuTabItem();

			// Copies the control's state into the tab item before its first paint.
			SetItemProperties();
			this.Invalidate();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Properties
		//*********************************************************************
		//PROPERTY: TextMargins
		//*********************************************************************
		/// <summary>
		/// Gets or sets the margins around the text.
		/// </summary>
		[Description("Gets or sets the margins around the text.")]
		public Margins TextMargins
		{
			get
			{
				return item1.TextMargins;
			}

			set
			{
				item1.TextMargins = value;
				this.Invalidate();
			}
		}

		//*********************************************************************
		//PROPERTY: ImageMargins
		//*********************************************************************
		/// <summary>
		/// Gets or sets the margins around the image.
		/// </summary>
		[Description("Gets or sets the margins around the image.")]
		public Margins ImageMargins
		{
			get
			{
				return item1.ImageMargins;
			}

			set
			{
				item1.ImageMargins = value;
				this.Invalidate();
			}
		}

		[Description("Gets or sets the color theme of the tab.")]
		public ColorTheme ColorTheme
		{
			get
			{
				return item1.ColorTheme;
			}
			set
			{
				item1.ColorTheme = value;
				this.Invalidate();
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "SideMenu";
			this.Size = new System.Drawing.Size(140, 361);
		}

		/// <summary>
		/// The base is not called, so the whole face of the tab is the item's image.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(item1 != null)
			{
				// Sets the properties of the tab item
				SetItemProperties();

				// Gets the correct appearance of the tab
				Bitmap buffer = new Bitmap(item1.TabImage);

				// Paint the tab
				pe.Graphics.DrawImage(buffer, 0, 0);

				buffer.Dispose();
			}
		}

		private void SetItemProperties()
		{
			item1.Size = this.Size;
			item1.Text = this.Text;
			item1.TextAlignment = this.TextAlign;
			item1.Image = this.Image;
			item1.ImageAlignment = this.ImageAlign;
			item1.Font = this.Font;
			item1.ForeColor = this.ForeColor;

			// A disabled tab is never drawn as selected, even when Checked.
			if(this.Enabled == true)
			{
				item1.Selected = this.Checked;
			}
			else
			{
				item1.Selected = false;
			}

			item1.Enabled = this.Enabled;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			this.Invalidate();
		}
		#endregion

		#region Member Variables
		private SideMenuTabItem item1 = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
	}
}
