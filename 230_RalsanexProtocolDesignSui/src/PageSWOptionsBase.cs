/*
 * Provides a page with a software option key box, load and apply buttons, and a fixed-size list of
 * installed software options paged by a custom scroller. The m_installedSoftwareOptions array,
 * which this code only reads, holds the ListViewItems. adjustInstalledSwOptionScroller sizes the
 * scroller range from that array. The scroll handler then copies a window of up to 24 items into
 * the list view. getKeyFromFileName opens a file dialog, reads the chosen file as ASCII and
 * returns its text from the first "0x" on, or an empty string. LoadStrings and Page_Load take all
 * visible text from the protocol translator.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Protocol.Design.Sui
{
	public class PageSWOptionsBase : PageBase, IMultiLanguage
	{
		protected XButton m_btnLoad;
		protected Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox m_gbConfiguration;
		protected System.Windows.Forms.Label m_lblSoftwareOptionKey;
		protected XButton m_btnApply;
		protected Ralsanex.Protocol.Services.Presentation.UI.ScrollerControl m_scroller;
		protected System.Windows.Forms.GroupBox m_gbAvailableOptions;
		private System.Windows.Forms.ColumnHeader m_columnCategory;
		private System.Windows.Forms.ColumnHeader m_columnName;
		private System.Windows.Forms.ColumnHeader m_columnDescription;
		private System.Windows.Forms.ColumnHeader m_columnStatus;
		protected Ralsanex.Protocol.Services.Presentation.UI.SuiListView m_installedSoftwareOptionsList;
		protected InputDialogTextBox m_txtSoftwareOptionKey;
		/// <summary>
		/// Number of rows shown at once; both the scroller range and the scroll window are derived
		/// from it.
		/// </summary>
		protected const int m_installedSoftwareOptionsToDisplay = 24;
		/// <summary>
		/// Holds ListViewItem objects; the scroll handler casts each entry it shows to
		/// ListViewItem.
		/// </summary>
		protected ArrayList m_installedSoftwareOptions = new ArrayList();
		private string keyFileExt = "key";
		private System.ComponentModel.Container components = null;
		private PopupOpenSave m_openSaveDlg = null;
	
		public PageSWOptionsBase()
		{
			InitializeComponent(); 
		}
		public PageSWOptionsBase(TopFolder topFolderInstance, uint PagePosIndex)
			:base(topFolderInstance, PagePosIndex)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent(); 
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


		/// <summary>
		/// Sets the scroller's top position to Count minus 24. With 30 items MaxPosition is 6 and
		/// the scroller is enabled. With exactly 24 it is 0 and still enabled, since the test is
		/// &gt;= 0. With 10 it is 0 and disabled.
		/// </summary>
		protected void adjustInstalledSwOptionScroller()
		{
			// Set scroller
			bool visible = (m_installedSoftwareOptions.Count - m_installedSoftwareOptionsToDisplay) >= 0;
			
			if (visible)
			{
				m_scroller.MaxPosition = m_installedSoftwareOptions.Count - m_installedSoftwareOptionsToDisplay;
			}
			else
			{
				m_scroller.MaxPosition = 0;
			}
			m_scroller.Enabled = visible;
		}

		/// <summary>
		/// Configures a new open dialog for *.key files in the configuration data folder and reads
		/// the chosen file whole. It returns the text from the first "0x" onward, for example
		/// "KEY=0x1A2B" gives "0x1A2B", with any trailing text kept. It returns empty on cancel, on
		/// a file without "0x", or after a caught error.
		/// </summary>
		protected string getKeyFromFileName()
		{
			m_openSaveDlg = new PopupOpenSave();

			// Set button text
			m_openSaveDlg.ButtonCancel = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Cancel");
			m_openSaveDlg.ButtonOpen = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Open");
			m_openSaveDlg.CreatePrompt = false;

			string extensionString = "*." + keyFileExt;
			m_openSaveDlg.Filter = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.LoadSoftwareOptionKeyConfiguration.KeyConfiguration") + " (" + extensionString + ")|" + extensionString + "||";
			m_openSaveDlg.DefExt = keyFileExt;
			m_openSaveDlg.DialogTitleOpen = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.LoadSoftwareOptionKeyConfiguration");
			m_openSaveDlg.FolderName = SuiBase.Instance.ConfigurationDataPath;
			m_openSaveDlg.FileName = extensionString;
			m_openSaveDlg.EditLabel = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.InputDialog.EditFileName.EnterFileName");
			m_openSaveDlg.InputDialogTitle = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.LoadSoftwareOptionKeyConfiguration");

			// Both handles go to ShowOpenDlg by ref; the parent handle is passed as zero.
			int hWnd = this.Handle.ToInt32();
			IntPtr noWindow = IntPtr.Zero;
			int hParentWindow = noWindow.ToInt32();
			string fileNameAndPath = string.Empty;
			string optionKey = string.Empty;
			try
			{
				try
				{
					if (this.m_openSaveDlg.ShowOpenDlg(ref hWnd, ref hParentWindow))
					{
						this.Cursor = Cursors.WaitCursor;
						fileNameAndPath = Path.Combine(m_openSaveDlg.FolderName, m_openSaveDlg.FileName);
						if (fileNameAndPath != string.Empty)
						{
							// read file content
							FileStream fileStream = new FileStream(fileNameAndPath, FileMode.Open, FileAccess.Read, FileShare.None);
							fileStream.Seek(0, SeekOrigin.Begin);
						
							// reading byte by byte
							Byte[] bytes = new Byte[fileStream.Length];
							for (int i=0; i < fileStream.Length; i++)
							{
								bytes[i] = (Byte) fileStream.ReadByte();
							}
						
							// close file handle
							fileStream.Close();

							ASCIIEncoding ascii = new ASCIIEncoding();
							optionKey = ascii.GetString(bytes);

							int index = optionKey.IndexOf("0x");
							if(index != -1)
							{
								// Drops only the characters before "0x".
								optionKey = optionKey.Remove(0, index);
							}
							else
							{
								optionKey = string.Empty;
								MessageBox.Show(this, SuiBase.Instance.ProtocolTranslator.GetString("Protocol.SoftwareOption.ErrorMessage.InvalidSoftwareKeyFormat"),
									SuiBase.Instance.ProtocolTranslator.GetString("Protocol.SoftwareOption.ErrorMessage.LoadingKeyError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						
					}

				}
				catch(IOException)
				{
					// Catches any IOException, which covers a missing file or a sharing conflict,
					// and reports it with the combined path.
					MessageBox.Show(this, "Could not find File "+ fileNameAndPath, "Error Openning File", MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				catch(OpenSaveException ose)
				{
					// Leaves the reporting of dialog errors to the overridable hook below.
					displayOpenSaveException(ose, fileNameAndPath);
				}
			}			
			finally
			{				
				//restore cursor
				this.Cursor = Cursors.Arrow;
			}
			// The dialog is not reused; each call builds a fresh one.
			m_openSaveDlg = null;
			return optionKey;
		}

		/// <summary>
		/// Does nothing by default, so dialog errors are silent unless a subclass overrides this.
		/// </summary>
		protected virtual void displayOpenSaveException(OpenSaveException ose, string filename)
		{
			
		}

		#region Event Handlers

		/// <summary>
		/// Rebuilds the list from the new scroller position. A position below Count shows items
		/// NewValue to NewValue+23: with 30 items, position 3 shows items 3 to 26. A position at or
		/// past Count shows the last 24 items instead: with 30 items and position 35, it shows
		/// items 6 to 29 and moves the scroller back to 6.
		/// </summary>
		private void m_scroller_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			m_installedSoftwareOptionsList.Items.Clear();
			
			int index = 0;
			int end = 0;
			if(m_installedSoftwareOptions.Count > 0)
			{
				if(e.NewValue >= m_installedSoftwareOptions.Count)
				{
					end = m_installedSoftwareOptions.Count - 1;
					index = end - m_installedSoftwareOptionsToDisplay +1;
					m_scroller.CurrentPosition = index;
				}
				else
				{
					end = (e.NewValue + m_installedSoftwareOptionsToDisplay)-1;
					index = e.NewValue;
				}

				for(int i= index; i <= end; i++)
				{
					m_installedSoftwareOptionsList.Items.Add((ListViewItem)m_installedSoftwareOptions[i]);
				}
			}
			
		}

		#endregion

		#region Initialization

		private void InitializeComponent()
		{
            this.m_gbConfiguration = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
            this.m_txtSoftwareOptionKey = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            this.m_btnApply = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_btnLoad = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_lblSoftwareOptionKey = new System.Windows.Forms.Label();
            this.m_installedSoftwareOptionsList = new Ralsanex.Protocol.Services.Presentation.UI.SuiListView();
            this.m_columnCategory = new System.Windows.Forms.ColumnHeader();
            this.m_columnName = new System.Windows.Forms.ColumnHeader();
            this.m_columnDescription = new System.Windows.Forms.ColumnHeader();
            this.m_columnStatus = new System.Windows.Forms.ColumnHeader();
            this.m_gbAvailableOptions = new System.Windows.Forms.GroupBox();
            this.m_scroller = new Ralsanex.Protocol.Services.Presentation.UI.ScrollerControl();
            this.m_gbConfiguration.SuspendLayout();
            this.m_gbAvailableOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bttnPanelConfig
            // 
            this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
            this.m_bttnPanelConfig.TabIndex = 256;
            // 
            // m_SepTitle
            // 
            this.m_SepTitle.Name = "m_SepTitle";
            this.m_SepTitle.Text = "Software Options";
            // 
            // m_gbConfiguration
            // 
            this.m_gbConfiguration.Controls.Add(this.m_txtSoftwareOptionKey);
            this.m_gbConfiguration.Controls.Add(this.m_btnApply);
            this.m_gbConfiguration.Controls.Add(this.m_btnLoad);
            this.m_gbConfiguration.Controls.Add(this.m_lblSoftwareOptionKey);
            this.m_gbConfiguration.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbConfiguration.Location = new System.Drawing.Point(4, 24);
            this.m_gbConfiguration.Name = "m_gbConfiguration";
            this.m_gbConfiguration.Size = new System.Drawing.Size(772, 68);
            this.m_gbConfiguration.TabIndex = 1;
            this.m_gbConfiguration.TabStop = false;
            this.m_gbConfiguration.Text = "Configuration";
            // 
            // m_txtSoftwareOptionKey
            // 
            this.m_txtSoftwareOptionKey.EditLabel = "";
            this.m_txtSoftwareOptionKey.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.IntegerValue;
            this.m_txtSoftwareOptionKey.Location = new System.Drawing.Point(10, 40);
            this.m_txtSoftwareOptionKey.MaskFormat = "";
            this.m_txtSoftwareOptionKey.MaskString = "";
            this.m_txtSoftwareOptionKey.MaxCharCount = 86;
            this.m_txtSoftwareOptionKey.MaxLength = 86;
            this.m_txtSoftwareOptionKey.MaxValue = null;
            this.m_txtSoftwareOptionKey.MinCharCount = 0;
            this.m_txtSoftwareOptionKey.MinValue = null;
            this.m_txtSoftwareOptionKey.Name = "m_txtSoftwareOptionKey";
            this.m_txtSoftwareOptionKey.SettingElement = null;
            this.m_txtSoftwareOptionKey.Size = new System.Drawing.Size(548, 21);
            this.m_txtSoftwareOptionKey.TabIndex = 1;
            this.m_txtSoftwareOptionKey.Text = "";
            this.m_txtSoftwareOptionKey.ValidationMethod = null;
            // 
            // m_btnApply
            // 
            this.m_btnApply.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnApply.Location = new System.Drawing.Point(674, 36);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(90, 28);
            this.m_btnApply.TabIndex = 3;
            this.m_btnApply.Text = "Apply";
            this.m_btnApply.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            // 
            // m_btnLoad
            // 
            this.m_btnLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_btnLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnLoad.ImageMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
            this.m_btnLoad.Location = new System.Drawing.Point(570, 36);
            this.m_btnLoad.Name = "m_btnLoad";
            this.m_btnLoad.Size = new System.Drawing.Size(90, 28);
            this.m_btnLoad.TabIndex = 2;
            this.m_btnLoad.Text = "Load Key...";
            this.m_btnLoad.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            // 
            // m_lblSoftwareOptionKey
            // 
            this.m_lblSoftwareOptionKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblSoftwareOptionKey.Location = new System.Drawing.Point(12, 21);
            this.m_lblSoftwareOptionKey.Name = "m_lblSoftwareOptionKey";
            this.m_lblSoftwareOptionKey.Size = new System.Drawing.Size(276, 16);
            this.m_lblSoftwareOptionKey.TabIndex = 0;
            this.m_lblSoftwareOptionKey.Text = "Software Option Key";
            // 
            // m_installedSoftwareOptionsList
            // 
            this.m_installedSoftwareOptionsList.AllowColumnChange = false;
            this.m_installedSoftwareOptionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_columnCategory,
            this.m_columnName,
            this.m_columnDescription,
            this.m_columnStatus});
            this.m_installedSoftwareOptionsList.GridLines = true;
            this.m_installedSoftwareOptionsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_installedSoftwareOptionsList.Location = new System.Drawing.Point(12, 16);
            this.m_installedSoftwareOptionsList.Name = "m_installedSoftwareOptionsList";
            this.m_installedSoftwareOptionsList.Scrollable = false;
            this.m_installedSoftwareOptionsList.Size = new System.Drawing.Size(724, 376);
            this.m_installedSoftwareOptionsList.TabIndex = 0;
            this.m_installedSoftwareOptionsList.TabStop = false;
            this.m_installedSoftwareOptionsList.View = System.Windows.Forms.View.Details;
            // 
            // m_columnCategory
            // 
            this.m_columnCategory.Text = "Category";
            this.m_columnCategory.Width = 140;
            // 
            // m_columnName
            // 
            this.m_columnName.Text = "Name";
            this.m_columnName.Width = 139;
            // 
            // m_columnDescription
            // 
            this.m_columnDescription.Text = "Description";
            this.m_columnDescription.Width = 333;
            // 
            // m_columnStatus
            // 
            this.m_columnStatus.Text = "Status";
            this.m_columnStatus.Width = 107;
            // 
            // m_gbAvailableOptions
            // 
            this.m_gbAvailableOptions.Controls.Add(this.m_scroller);
            this.m_gbAvailableOptions.Controls.Add(this.m_installedSoftwareOptionsList);
            this.m_gbAvailableOptions.Location = new System.Drawing.Point(4, 100);
            this.m_gbAvailableOptions.Name = "m_gbAvailableOptions";
            this.m_gbAvailableOptions.Size = new System.Drawing.Size(772, 396);
            this.m_gbAvailableOptions.TabIndex = 3;
            this.m_gbAvailableOptions.TabStop = false;
            this.m_gbAvailableOptions.Text = "AvailableOptions";
            // 
            // m_scroller
            // 
            this.m_scroller.CurrentPosition = 0;
            this.m_scroller.LargeChange = 23;
            this.m_scroller.Location = new System.Drawing.Point(739, 36);
            this.m_scroller.MaxPosition = 100;
            this.m_scroller.MinPosition = 0;
            this.m_scroller.Name = "m_scroller";
            this.m_scroller.Size = new System.Drawing.Size(28, 356);
            this.m_scroller.SmallChange = 1;
            this.m_scroller.TabIndex = 0;
            this.m_scroller.TabStop = false;
            this.m_scroller.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_scroller_Scroll);
            // 
            // PageSWOptionsBase
            // 
            this.Controls.Add(this.m_gbConfiguration);
            this.Controls.Add(this.m_gbAvailableOptions);
            this.Name = "PageSWOptionsBase";
            this.Size = new System.Drawing.Size(782, 499);
            this.Controls.SetChildIndex(this.m_gbAvailableOptions, 0);
            this.Controls.SetChildIndex(this.m_SepTitle, 0);
            this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
            this.Controls.SetChildIndex(this.m_gbConfiguration, 0);
            this.m_gbConfiguration.ResumeLayout(false);
            this.m_gbAvailableOptions.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		public override void LoadStrings()
		{
			//
			//  language for the page titles and buttons 

			Ralsanex.Kernos.Globalization.Translator translator;
			translator = SuiBase.Instance.ProtocolTranslator;
			
			this.Text = translator.GetString("Protocol.Title.SoftwareOptions");

			this.m_gbConfiguration.Text = translator.GetString("Protocol.Common.Configuration");
			this.m_lblSoftwareOptionKey.Text = translator.GetString("Protocol.SoftwareOption.Configuration.SoftwareOptionKey");
			this.m_btnApply.Text = translator.GetString("Protocol.Common.Apply");
			this.m_btnLoad.Text = translator.GetString("Protocol.SoftwareOption.Configuration.LoadKey");
			this.m_gbAvailableOptions.Text = translator.GetString("Protocol.SoftwareOption.AvailableOptions");

			//Installed software options list headers
			bool previousAllowChange = this.m_installedSoftwareOptionsList.AllowColumnChange;
			// Column changes are allowed only while the header texts are replaced, then the
			// previous setting is restored.
			this.m_installedSoftwareOptionsList.AllowColumnChange = true;

			this.m_columnCategory.Text = translator.GetString("Protocol.Common.Category");
			this.m_columnName.Text = translator.GetString("Protocol.Common.Name");
			this.m_columnDescription.Text = translator.GetString("Protocol.Common.Description");
			this.m_columnStatus.Text = translator.GetString("Protocol.Common.Status");

			this.m_installedSoftwareOptionsList.AllowColumnChange = previousAllowChange;
		}

		protected override void Page_Load(object sender, System.EventArgs e)
		{
			// The base page load runs first; the key box settings below are applied afterwards.
			base.Page_Load(sender, e);
			
			// Configure textbox behaviors
			m_txtSoftwareOptionKey.MaskString = Ralsanex.Protocol.Services.Presentation.StringManipulations.SoftwareOptionKeyMask;
			m_txtSoftwareOptionKey.EditLabel = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.InputDialog.EditLabel.EnterSoftwareOptionKey");
			m_txtSoftwareOptionKey.InputDialogTitle = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.InputDialog.Title.SoftwareOptionKey");
			// Matches the designer's 86-character limit on the key box.
			m_txtSoftwareOptionKey.MaxCharCount = 86;
			m_txtSoftwareOptionKey.Validate = true;
		}

		#endregion
	}
}
