using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Controls.Win;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Summary description for PageBase.
	/// </summary>
	public class PageBase : System.Windows.Forms.UserControl, IMultiLanguage
	{
		protected XButton m_bttnPanelConfig;
		protected XSeparator m_SepTitle;

		/// <summary>
		/// Height of one page slot; page n is placed at y = n * 249, e.g. page 2 at 498, one pixel
		/// less than the control height of 250.
		/// </summary>
		private const int m_yBottomPagePos = 249;

		protected TopFolder m_topFolderHandler = null;

		protected uint m_pageDisplayPos;
		
		/// <summary>
		/// Page Identifier for this page.
		/// </summary> 		
		protected PageIdentifier m_pgInfo = null;

		/// <summary>
        /// Constructor.
		/// </summary> 		
		public PageBase()
		{	
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
        /// Constructor.
		/// </summary> 		
		/// <param> Top foldder instance.
		/// <param> Page number.
		public PageBase(TopFolder topFolderInstance,uint PagePosIndex)
		{
			InitializeComponent();

			m_topFolderHandler = topFolderInstance;

			m_pageDisplayPos = PagePosIndex;

			// This will ensure that all pages have the same offset.
			// the m_yBottomPagePos is the page size.
			((Control)this).Location = new Point(0,(int)m_pageDisplayPos*m_yBottomPagePos); 
		}

		/// <summary>
		/// Gets the page info.
		/// </summary> 
		public PageIdentifier PageInfo
		{
			get
			{
				return m_pgInfo;
			}
			set
			{
				// Value must not be null, since PagePath and PageType are read from it straight
				// away.
				m_pgInfo = value;

				PageInventoryBase inventory = PageInventoryBase.Instance();

				m_SepTitle.Text = inventory.GetDisplayPath (m_pgInfo.PagePath) + inventory.GetPageTitleString(m_pgInfo);

				// Need to disable the panel config button in the display preview
				PageInventoryBase temp = PageInventoryBase.Instance();
				// The display type is treated as bit flags; the button is hidden only when the
				// NO_PANEL_CONFIG_BUTTON bit is set, and it is never shown again here.
				if ((temp.GetPageInfoDisplayType(m_pgInfo.PageType) & PageDisplayType.NO_PANEL_CONFIG_BUTTON) 
					== PageDisplayType.NO_PANEL_CONFIG_BUTTON)
				{
					// Setting Visible on a disposed button could throw, so it is checked first.
					if(!m_bttnPanelConfig.IsDisposed)
					{
                        m_bttnPanelConfig.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// This function will return back the x buton separator.
		/// </summary>
		public XSeparator SeparatorTitle
		{
			get
			{
				return m_SepTitle;
			}
		}

		/// <summary>
		/// This function will hide the panel config button.
		/// </summary>
		public void HideBttnPanelConfig()
		{
			if(!m_bttnPanelConfig.IsDisposed)
			{
				m_bttnPanelConfig.Visible = false;
			}
		}

		/// <summary>
		/// This function will hide all the page header controls (panel config button and heading group).
		/// </summary>
		public void HidePageHeaderControls()
		{			
			if(!m_bttnPanelConfig.IsDisposed)
			{
				m_bttnPanelConfig.Visible = false;
			}
			m_SepTitle.Visible       = false;
		}

		/// <summary>
		/// This function will return back the keyValue retrieved from the Persistency.
		/// </summary>
		/// <param> key : key of the setting.
		/// <returns>
		/// Returns back the settings for the key.
		/// </returns>
		public SettingElement GetSettingsElement(string key)
		{
			SettingElement settings = null;

			if(m_topFolderHandler != null)
			{
				// With no top folder the page has no stored settings and returns null.
				settings = m_topFolderHandler.GetSettingsElement((uint)m_pageDisplayPos,key);
			}
			return settings;
		}

		/// <summary>
		/// This function will set the default value for the key and will replace it in the 
		/// persistency.
		/// </summary>
		public void SetDefaultKeySetting(String key)
		{
			if(m_topFolderHandler != null)
			{
				m_topFolderHandler.SetDefaultKeySetting((PagePosition)m_pageDisplayPos,key);
			}
		}
		
		/// <summary>
		/// Click event handler for panel configuration button.
		/// </summary>
		private void m_bttnPanelConfig_Click(object sender, System.EventArgs e)
		{
			if(m_topFolderHandler != null)
			{
				// hide keyboard. This will close any dialog box that is open.
				// Due to focus coming on dialog box , it will close any 
				// other open dialog boxes.
				SuiBase.Instance.VirtualKeyboard.CloseDialog();

				// The title text is passed on as the heading for the panel config.
				m_topFolderHandler.ShowPanelConfig(m_SepTitle.Text);
			}
		}
		
		/// <summary>
		/// This function will intialize the display componenets and set the
		/// page title.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(PageBase));
			this.m_bttnPanelConfig = new XButton();
			this.m_SepTitle = new XSeparator();
			this.SuspendLayout();

			// 
			// m_bttnPanelConfig
			// 
			this.m_bttnPanelConfig.Image = ((Image)(resources.GetObject("m_bttnPanelConfig.Image")));
			this.m_bttnPanelConfig.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_bttnPanelConfig.Location = new Point(748, 0);
			this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
			this.m_bttnPanelConfig.Size = new Size(28, 24);
			this.m_bttnPanelConfig.TabIndex = 1;
			this.m_bttnPanelConfig.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_bttnPanelConfig.Click += new System.EventHandler(this.m_bttnPanelConfig_Click);
			// 
			// m_SepTitle
			// 
			this.m_SepTitle.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.m_SepTitle.LineType = XLineType.LinePlain;
			this.m_SepTitle.Location = new Point(1, 4);
			this.m_SepTitle.Name = "m_SepTitle";
			this.m_SepTitle.PlainLineColor = SystemColors.ControlDarkDark;
			this.m_SepTitle.PlainLineThickness = 2;
			this.m_SepTitle.Size = new Size(775, 16);
			this.m_SepTitle.TabIndex = 0;
			this.m_SepTitle.Text = "Page Base";
			// 
			// PageBase
			// 
			this.Controls.Add(this.m_bttnPanelConfig);
			this.Controls.Add(this.m_SepTitle);
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Name = "PageBase";
			this.Size = new Size(782, 250);
			this.Load += new System.EventHandler(this.Page_Load);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// This will perform cleanup of all the resources /dispose of
        /// the resources during application cleanup,i.e., close event etc.
        /// </summary>
        /// <param> disposing
        protected override void Dispose (bool disposing) 
        {
			// hide keyboard at this point. 
            // if this is not done the tag name and its value(old) remain associated.
            // this will result in view object associated to it (if present) and to the
            // set call on aboutToHide, this get deltetd and if the dialog is left open, the 
            // value disappears. To prevent this the keyboard as well as 
            // the dialog has to be closed.
			SuiBase.Instance.VirtualKeyboard.CloseDialog ();
			// ObjectDisposedException during teardown is written to the console and swallowed so
			// closing the page does not fail.
			try 
			{
				base.Dispose ( disposing );
			}
			catch (ObjectDisposedException ode)
			{
				System.Console.WriteLine ("An object was disposed before Dispose was called : " + ode.Message);
			}
        }

		/// <summary>
		/// for Multi Lanugage support.
		/// </summary>
		public virtual void LoadStrings()
		{
		}

		/// <summary>
        /// Event handler for Page load event. once the page has been completely loaded it is
		/// Safe to call the CreateHandle.
		/// </summary>
		/// <param> sender 
		/// <param> Event args.
		protected virtual void Page_Load(object sender, System.EventArgs e)
		{
			// Strings are loaded only at run time, so the designer keeps the default texts.
			if (!DesignMode)
			{
				LoadStrings();
			}
            // A high tab index puts the config button after the controls of derived pages in tab
            // order.
            m_bttnPanelConfig.TabIndex = 256;
		}

		/// <summary>
        /// Overiden Createhandle function. This will protect against the 
		/// ObjectDisposed Exception that might occur.
		/// </summary>
		protected override void CreateHandle() 
		{
			try 
			{
				// No handle is created for a disposed control; an ObjectDisposedException raised
				// during creation is also swallowed.
				if ( !IsDisposed ) 
				{
					base.CreateHandle ();
				}
			}
			catch ( ObjectDisposedException ) 
			{
				return;
			}            
		}

        /// <summary>
        /// Declared virtual without override, so it hides Control.Visible; only calls made through
        /// a PageBase reference reach it.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
	}	
}
