/*
 * Implements a script page where the user writes, records, loads, saves and plays back scripts,
 * and browses the members of an instrument assembly so it can insert calls to them. Four flags
 * hold the page state: whether a file is loaded, whether it is read-only, whether the text was
 * modified, and whether a script is playing. File handlers change these flags through
 * createNewFile, loadFile and saveFile. Each handler then calls updatePageControlsStates and
 * updatePageTitle, which derive button states and the title from the flags. Playback runs through
 * a ScriptPlayer whose completion and error events are marshalled back to the UI thread and
 * written to the Output tab.
 */
using System;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.IO;
using Microsoft.Win32;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Protocol.Services.Presentation.UI;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.Services.Script.Player;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Summary description for PageToolsScript.
	/// </summary>
	public class PageToolsScriptBase : PageBase
	{
		private XButton m_btnNew;
		private XButton m_btnLoad;
		private XButton m_btnSave;
		private XLedButton m_lbtnPlay;
		protected XLedButton m_lbtnRecord;
		private SuiGroupBox m_gbFile;
		private SuiGroupBox m_gbScriptTools;
		private CheckBox m_chkDebugMode;
		private XComboBox m_cbMember;
		private XComboBox m_cbInterface;
		private XButton m_btnInsert;
		private XButton m_btnKeyboard;
		private Label m_lblMember;
		private Label m_lblInterface;
		private readonly string m_assemblyName = string.Empty;
		private DocumentationBrowser m_docBrowser;
		private PopupOpenSave m_openSaveDialog;
		private ScriptLineEdit m_scriptLineEdit = null;
		private bool DisableScriptPage = false;
		private ScriptPlayer m_scriptPlayer = new ScriptPlayer();
		private Label m_lblMemberDescription;
		private XButton m_btnHelp;
		private TabControl m_tabControl;
		private TabPage m_tabPageEditor;
		private Panel m_pnlScript;
		protected System.Windows.Forms.RichTextBox m_rtxtScript;
		private FullUSKeyboard m_keyboard;
		private TabPage m_tabPageOutput;
		private TextBox m_tbOutput;

		/// <summary>
		/// True once a script file exists on disk for m_currentFileName; saveFile asks for a new
		/// file whenever this is false.
		/// </summary>
		private bool m_isFileLoaded = false;
		/// <summary>
		/// Set from the file's ReadOnly attribute on load; while true, saveFile creates a new file
		/// instead of overwriting the current one.
		/// </summary>
		private bool m_isFileReadOnly = false;
		/// <summary>
		/// Set by every change to the editor text, including programmatic Clear or Text assignment,
		/// so callers reset it after loading or creating a file.
		/// </summary>
		private bool m_isScriptModified = false;
		private bool m_isScriptPlaying = false;

		/// <summary>
		/// Passed as-is to ScriptRecorder.StartRecorder when recording starts; nothing in this
		/// class assigns it.
		/// </summary>
		protected ScriptGenerator m_scriptGenerator = null;
		protected readonly string ScriptLanguage = "VB";
		protected string m_currentFileName = string.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the assembly path, the line editor and the initial control
		/// states are set up by the other constructor.
		/// </summary>
		public PageToolsScriptBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public PageToolsScriptBase( TopFolder topFolderInstance, uint PagePosIndex ) : base( topFolderInstance, PagePosIndex )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Takes the text before the last directory separator of the executable path, which is
			// its folder (for example "C:\App\run.exe" becomes "C:\App"), and joins it with the
			// assembly file name.
			m_assemblyName = Path.Combine( Application.ExecutablePath.Substring( 0, Application.ExecutablePath.LastIndexOf( Path.DirectorySeparatorChar ) ), "Ralsanex.Protocol.SonetSdh.Instrument8100.dll" );
			// The line editor reflects over that assembly and supplies the type, method and
			// parameter lists plus the generated call text used by Insert.
			m_scriptLineEdit = new ScriptLineEdit( m_assemblyName, new string[] { "BaseObject" } );
			m_docBrowser.RootAssemblyName = m_assemblyName;
			m_docBrowser.HideLinks = true;

			// Disable save button
			m_btnSave.Enabled = false;

			// Runs before any file is loaded, so the editor and the insert tools start disabled.
			updatePageControlsStates();
			updatePageTitle();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Sui.PageToolsScriptBase));
			this.m_btnNew = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_btnLoad = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_btnSave = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_lbtnPlay = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.m_lbtnRecord = new Ralsanex.Kernos.UI.Controls.Win.XLedButton();
			this.m_gbFile = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
			this.m_gbScriptTools = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
			this.m_chkDebugMode = new System.Windows.Forms.CheckBox();
			this.m_cbMember = new Ralsanex.Kernos.UI.Controls.Win.XComboBox();
			this.m_cbInterface = new Ralsanex.Kernos.UI.Controls.Win.XComboBox();
			this.m_btnInsert = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_btnKeyboard = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_lblMember = new System.Windows.Forms.Label();
			this.m_lblInterface = new System.Windows.Forms.Label();
			this.m_docBrowser = new Ralsanex.Protocol.Services.Script.Recorder.DocumentationBrowser();
			this.m_lblMemberDescription = new System.Windows.Forms.Label();
			this.m_btnHelp = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_tabPageEditor = new System.Windows.Forms.TabPage();
			this.m_pnlScript = new System.Windows.Forms.Panel();
			this.m_rtxtScript = new System.Windows.Forms.RichTextBox();
			this.m_keyboard = new Ralsanex.Selnerix.UI.VirtualKeyboard.FullUSKeyboard();
			this.m_tabPageOutput = new System.Windows.Forms.TabPage();
			this.m_tbOutput = new System.Windows.Forms.TextBox();
			this.m_gbFile.SuspendLayout();
			this.m_gbScriptTools.SuspendLayout();
			this.m_tabControl.SuspendLayout();
			this.m_tabPageEditor.SuspendLayout();
			this.m_pnlScript.SuspendLayout();
			this.m_tabPageOutput.SuspendLayout();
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
			this.m_SepTitle.Text = "Script";
			// 
			// m_btnNew
			// 
			this.m_btnNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnNew.Image = ((System.Drawing.Image)(resources.GetObject("m_btnNew.Image")));
			this.m_btnNew.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnNew.Location = new System.Drawing.Point(12, 16);
			this.m_btnNew.Name = "m_btnNew";
			this.m_btnNew.Size = new System.Drawing.Size(44, 28);
			this.m_btnNew.TabIndex = 0;
			this.m_btnNew.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnNew.Click += new System.EventHandler(this.m_btnNew_Click);
			// 
			// m_btnLoad
			// 
			this.m_btnLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("m_btnLoad.Image")));
			this.m_btnLoad.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnLoad.Location = new System.Drawing.Point(64, 16);
			this.m_btnLoad.Name = "m_btnLoad";
			this.m_btnLoad.Size = new System.Drawing.Size(48, 28);
			this.m_btnLoad.TabIndex = 1;
			this.m_btnLoad.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnLoad.Click += new System.EventHandler(this.m_btnLoad_Click);
			// 
			// m_btnSave
			// 
			this.m_btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnSave.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSave.Image")));
			this.m_btnSave.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnSave.Location = new System.Drawing.Point(120, 16);
			this.m_btnSave.Name = "m_btnSave";
			this.m_btnSave.Size = new System.Drawing.Size(48, 28);
			this.m_btnSave.TabIndex = 2;
			this.m_btnSave.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
			// 
			// m_lbtnPlay
			// 
			this.m_lbtnPlay.Enabled = false;
			this.m_lbtnPlay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbtnPlay.Image = ((System.Drawing.Image)(resources.GetObject("m_lbtnPlay.Image")));
			this.m_lbtnPlay.ImageMargins = new System.Drawing.Printing.Margins(0, 10, 0, 0);
			this.m_lbtnPlay.LedAutoOnOff = false;
			this.m_lbtnPlay.LedMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
			this.m_lbtnPlay.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.m_lbtnPlay.LedOnColor = System.Drawing.Color.Lime;
			this.m_lbtnPlay.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lbtnPlay.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.m_lbtnPlay.LedSize = new System.Drawing.Size(14, 14);
			this.m_lbtnPlay.Location = new System.Drawing.Point(64, 16);
			this.m_lbtnPlay.Name = "m_lbtnPlay";
			this.m_lbtnPlay.Size = new System.Drawing.Size(44, 28);
			this.m_lbtnPlay.TabIndex = 1;
			this.m_lbtnPlay.TextMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
			this.m_lbtnPlay.Click += new System.EventHandler(this.m_lbtnPlay_Click);
			// 
			// m_lbtnRecord
			// 
			this.m_lbtnRecord.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lbtnRecord.Image = ((System.Drawing.Image)(resources.GetObject("m_lbtnRecord.Image")));
			this.m_lbtnRecord.ImageMargins = new System.Drawing.Printing.Margins(0, 10, 0, 0);
			this.m_lbtnRecord.LedAutoOnOff = true;
			this.m_lbtnRecord.LedMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
			this.m_lbtnRecord.LedOffColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_lbtnRecord.LedOnColor = System.Drawing.Color.Red;
			this.m_lbtnRecord.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lbtnRecord.LedShape = Ralsanex.Selnerix.UI.Controls.Win.XLedShape.LedElliptical;
			this.m_lbtnRecord.LedSize = new System.Drawing.Size(14, 14);
			this.m_lbtnRecord.Location = new System.Drawing.Point(12, 16);
			this.m_lbtnRecord.Name = "m_lbtnRecord";
			this.m_lbtnRecord.Size = new System.Drawing.Size(44, 28);
			this.m_lbtnRecord.TabIndex = 0;
			this.m_lbtnRecord.TextMargins = new System.Drawing.Printing.Margins(0, 5, 0, 0);
			this.m_lbtnRecord.Click += new System.EventHandler(this.m_lbtnRecord_Click);
			// 
			// m_gbFile
			// 
			this.m_gbFile.Controls.Add(this.m_btnSave);
			this.m_gbFile.Controls.Add(this.m_btnLoad);
			this.m_gbFile.Controls.Add(this.m_btnNew);
			this.m_gbFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_gbFile.Location = new System.Drawing.Point(596, 20);
			this.m_gbFile.Name = "m_gbFile";
			this.m_gbFile.Size = new System.Drawing.Size(180, 52);
			this.m_gbFile.TabIndex = 1;
			this.m_gbFile.TabStop = false;
			this.m_gbFile.Text = "File";
			// 
			// m_gbScriptTools
			// 
			this.m_gbScriptTools.Controls.Add(this.m_lbtnRecord);
			this.m_gbScriptTools.Controls.Add(this.m_lbtnPlay);
			this.m_gbScriptTools.Controls.Add(this.m_chkDebugMode);
			this.m_gbScriptTools.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_gbScriptTools.Location = new System.Drawing.Point(596, 76);
			this.m_gbScriptTools.Name = "m_gbScriptTools";
			this.m_gbScriptTools.Size = new System.Drawing.Size(180, 52);
			this.m_gbScriptTools.TabIndex = 2;
			this.m_gbScriptTools.TabStop = false;
			this.m_gbScriptTools.Text = "Script Tools";
			// 
			// m_chkDebugMode
			// 
			this.m_chkDebugMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_chkDebugMode.Location = new System.Drawing.Point(116, 12);
			this.m_chkDebugMode.Name = "m_chkDebugMode";
			this.m_chkDebugMode.Size = new System.Drawing.Size(60, 36);
			this.m_chkDebugMode.TabIndex = 2;
			this.m_chkDebugMode.Text = "Debug Mode";
			// 
			// m_cbMember
			// 
			this.m_cbMember.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_cbMember.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbMember.IntegralHeight = false;
			this.m_cbMember.ItemHeight = 15;
			this.m_cbMember.Items.AddRange(new object[] {
															"Item 1",
															"Item2"});
			this.m_cbMember.ListItemHeight = 28;
			this.m_cbMember.Location = new System.Drawing.Point(300, 472);
			this.m_cbMember.Name = "m_cbMember";
			this.m_cbMember.SelectedIndexNoEvent = -1;
			this.m_cbMember.Size = new System.Drawing.Size(288, 21);
			this.m_cbMember.TabIndex = 9;
			this.m_cbMember.TextTrimMode = System.Drawing.StringTrimming.EllipsisWord;
			this.m_cbMember.SelectionChangeCommitted += new System.EventHandler(this.m_cbMember_SelectionChangeCommitted);
			// 
			// m_cbInterface
			// 
			this.m_cbInterface.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.m_cbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbInterface.IntegralHeight = false;
			this.m_cbInterface.ItemHeight = 15;
			this.m_cbInterface.Items.AddRange(new object[] {
															   "Item 1",
															   "Item2"});
			this.m_cbInterface.ListItemHeight = 28;
			this.m_cbInterface.Location = new System.Drawing.Point(4, 472);
			this.m_cbInterface.Name = "m_cbInterface";
			this.m_cbInterface.SelectedIndexNoEvent = -1;
			this.m_cbInterface.Size = new System.Drawing.Size(288, 21);
			this.m_cbInterface.TabIndex = 8;
			this.m_cbInterface.TextTrimMode = System.Drawing.StringTrimming.Word;
			this.m_cbInterface.SelectionChangeCommitted += new System.EventHandler(this.m_cbInterface_SelectionChangeCommitted);
			// 
			// m_btnInsert
			// 
			this.m_btnInsert.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnInsert.Location = new System.Drawing.Point(596, 464);
			this.m_btnInsert.Name = "m_btnInsert";
			this.m_btnInsert.Size = new System.Drawing.Size(92, 28);
			this.m_btnInsert.TabIndex = 5;
			this.m_btnInsert.Text = "Insert";
			this.m_btnInsert.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnInsert.Click += new System.EventHandler(this.m_btnInsert_Click);
			// 
			// m_btnKeyboard
			// 
			this.m_btnKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("m_btnKeyboard.Image")));
			this.m_btnKeyboard.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnKeyboard.Location = new System.Drawing.Point(692, 464);
			this.m_btnKeyboard.Name = "m_btnKeyboard";
			this.m_btnKeyboard.Size = new System.Drawing.Size(40, 28);
			this.m_btnKeyboard.TabIndex = 6;
			this.m_btnKeyboard.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnKeyboard.Click += new System.EventHandler(this.m_btnKeyboard_Click);
			// 
			// m_lblMember
			// 
			this.m_lblMember.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblMember.Location = new System.Drawing.Point(300, 456);
			this.m_lblMember.Name = "m_lblMember";
			this.m_lblMember.Size = new System.Drawing.Size(288, 16);
			this.m_lblMember.TabIndex = 4;
			this.m_lblMember.Text = "Member";
			// 
			// m_lblInterface
			// 
			this.m_lblInterface.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblInterface.Location = new System.Drawing.Point(4, 456);
			this.m_lblInterface.Name = "m_lblInterface";
			this.m_lblInterface.Size = new System.Drawing.Size(288, 16);
			this.m_lblInterface.TabIndex = 3;
			this.m_lblInterface.Text = "Interface";
			// 
			// m_docBrowser
			// 
			this.m_docBrowser.BackColor = System.Drawing.SystemColors.Control;
			this.m_docBrowser.HideLinks = false;
			this.m_docBrowser.Location = new System.Drawing.Point(596, 148);
			this.m_docBrowser.Name = "m_docBrowser";
			this.m_docBrowser.RootAssemblyName = "";
			this.m_docBrowser.Size = new System.Drawing.Size(180, 312);
			this.m_docBrowser.TabIndex = 4;
			this.m_docBrowser.TabStop = false;
			// 
			// m_lblMemberDescription
			// 
			this.m_lblMemberDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblMemberDescription.Location = new System.Drawing.Point(596, 132);
			this.m_lblMemberDescription.Name = "m_lblMemberDescription";
			this.m_lblMemberDescription.Size = new System.Drawing.Size(164, 16);
			this.m_lblMemberDescription.TabIndex = 3;
			this.m_lblMemberDescription.Text = "Member Description";
			// 
			// m_btnHelp
			// 
			this.m_btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnHelp.Image")));
			this.m_btnHelp.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnHelp.Location = new System.Drawing.Point(736, 464);
			this.m_btnHelp.Name = "m_btnHelp";
			this.m_btnHelp.Size = new System.Drawing.Size(40, 28);
			this.m_btnHelp.TabIndex = 7;
			this.m_btnHelp.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
			// 
			// m_tabControl
			// 
			this.m_tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.m_tabControl.Controls.Add(this.m_tabPageEditor);
			this.m_tabControl.Controls.Add(this.m_tabPageOutput);
			this.m_tabControl.Location = new System.Drawing.Point(1, 24);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size(588, 428);
			this.m_tabControl.TabIndex = 10;
			this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.m_tabControl_SelectedIndexChanged);
			// 
			// m_tabPageEditor
			// 
			this.m_tabPageEditor.Controls.Add(this.m_pnlScript);
			this.m_tabPageEditor.Location = new System.Drawing.Point(4, 4);
			this.m_tabPageEditor.Name = "m_tabPageEditor";
			this.m_tabPageEditor.Size = new System.Drawing.Size(580, 402);
			this.m_tabPageEditor.TabIndex = 0;
			this.m_tabPageEditor.Text = "Edit";
			// 
			// m_pnlScript
			// 
			this.m_pnlScript.Controls.Add(this.m_rtxtScript);
			this.m_pnlScript.Controls.Add(this.m_keyboard);
			this.m_pnlScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlScript.Location = new System.Drawing.Point(0, 0);
			this.m_pnlScript.Name = "m_pnlScript";
			this.m_pnlScript.Size = new System.Drawing.Size(580, 402);
			this.m_pnlScript.TabIndex = 18;
			// 
			// m_rtxtScript
			// 
			this.m_rtxtScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_rtxtScript.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_rtxtScript.Location = new System.Drawing.Point(0, 0);
			this.m_rtxtScript.Name = "m_rtxtScript";
			this.m_rtxtScript.Size = new System.Drawing.Size(580, 206);
			this.m_rtxtScript.TabIndex = 0;
			this.m_rtxtScript.Text = "";
			this.m_rtxtScript.WordWrap = false;
			this.m_rtxtScript.TextChanged += new System.EventHandler(this.m_rtxtScript_TextChanged);
			// 
			// m_keyboard
			// 
			this.m_keyboard.AcceptsEnter = true;
			this.m_keyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_keyboard.LinkedControl = this.m_rtxtScript;
			this.m_keyboard.Location = new System.Drawing.Point(0, 206);
			this.m_keyboard.Name = "m_keyboard";
			this.m_keyboard.Size = new System.Drawing.Size(580, 196);
			this.m_keyboard.TabIndex = 1;
			this.m_keyboard.TabStop = false;
			this.m_keyboard.Visible = false;
			// 
			// m_tabPageOutput
			// 
			this.m_tabPageOutput.Controls.Add(this.m_tbOutput);
			this.m_tabPageOutput.Location = new System.Drawing.Point(4, 4);
			this.m_tabPageOutput.Name = "m_tabPageOutput";
			this.m_tabPageOutput.Size = new System.Drawing.Size(580, 406);
			this.m_tabPageOutput.TabIndex = 1;
			this.m_tabPageOutput.Text = "Output";
			// 
			// m_tbOutput
			// 
			this.m_tbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbOutput.Location = new System.Drawing.Point(0, 0);
			this.m_tbOutput.Multiline = true;
			this.m_tbOutput.Name = "m_tbOutput";
			this.m_tbOutput.ReadOnly = true;
			this.m_tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tbOutput.Size = new System.Drawing.Size(580, 406);
			this.m_tbOutput.TabIndex = 0;
			this.m_tbOutput.Text = "";
			this.m_tbOutput.TextChanged += new System.EventHandler(this.m_tbOutput_TextChanged);
			// 
			// PageToolsScriptBase
			// 
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_gbFile);
			this.Controls.Add(this.m_gbScriptTools);
			this.Controls.Add(this.m_cbInterface);
			this.Controls.Add(this.m_lblInterface);
			this.Controls.Add(this.m_cbMember);
			this.Controls.Add(this.m_lblMember);
			this.Controls.Add(this.m_lblMemberDescription);
			this.Controls.Add(this.m_docBrowser);
			this.Controls.Add(this.m_btnKeyboard);
			this.Controls.Add(this.m_btnHelp);
			this.Controls.Add(this.m_btnInsert);
			this.Name = "PageToolsScriptBase";
			this.Size = new System.Drawing.Size(782, 499);
			this.Load += new System.EventHandler(this.PageToolsScriptBase_Load);
			this.Controls.SetChildIndex(this.m_btnInsert, 0);
			this.Controls.SetChildIndex(this.m_btnHelp, 0);
			this.Controls.SetChildIndex(this.m_btnKeyboard, 0);
			this.Controls.SetChildIndex(this.m_docBrowser, 0);
			this.Controls.SetChildIndex(this.m_lblMemberDescription, 0);
			this.Controls.SetChildIndex(this.m_lblMember, 0);
			this.Controls.SetChildIndex(this.m_cbMember, 0);
			this.Controls.SetChildIndex(this.m_lblInterface, 0);
			this.Controls.SetChildIndex(this.m_cbInterface, 0);
			this.Controls.SetChildIndex(this.m_gbScriptTools, 0);
			this.Controls.SetChildIndex(this.m_gbFile, 0);
			this.Controls.SetChildIndex(this.m_SepTitle, 0);
			this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
			this.Controls.SetChildIndex(this.m_tabControl, 0);
			this.m_gbFile.ResumeLayout(false);
			this.m_gbScriptTools.ResumeLayout(false);
			this.m_tabControl.ResumeLayout(false);
			this.m_tabPageEditor.ResumeLayout(false);
			this.m_pnlScript.ResumeLayout(false);
			this.m_tabPageOutput.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_btnKeyboard_Click(object sender, EventArgs e)
		{
			// The keyboard is docked at the bottom of the script panel, so showing it shrinks the
			// editor; scrolling to the caret keeps the insertion point visible.
			m_keyboard.Visible = !m_keyboard.Visible;
			m_rtxtScript.Focus();
			m_rtxtScript.ScrollToCaret();
		}

		private void PageToolsScriptBase_Load(object sender, EventArgs e)
		{
			// The Debug Mode option is shown only when the registry reports an SDK install root.
			m_chkDebugMode.Visible = IsDotNetSdkInstalled();

			m_scriptPlayer.ScriptCompleted += new ScriptCompletedEventHandler( m_scriptPlayer_ScriptCompleted );
			m_scriptPlayer.ScriptError += new ScriptErrorEventHandler( m_scriptPlayer_ScriptError );

			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the member
			// list is filled explicitly here and the documentation browser is not updated until
			// the user picks an item.
			fillInterfacesList();
			m_cbInterface.SelectedIndex = 0;
			fillMembersList();

			// When this flag is true, every direct child control is disabled once the page loads.
			if( DisableScriptPage )
			{
				// disable all controls
				for( int i=0; i < this.Controls.Count; i++ )
				{
					this.Controls[i].Enabled = false;
				}
			}
		}

		private void fillInterfacesList()
		{
			m_cbInterface.Items.Clear();
			m_cbInterface.Items.AddRange( m_scriptLineEdit.GetTypes() );
		}

		private void fillMembersList()
		{
			m_cbMember.Items.Clear();

			// With no interface selected, the member list is left empty and the Insert button
			// keeps its previous state.
			if( m_cbInterface.SelectedIndex > -1 )
			{
				TypeData data = (TypeData)m_cbInterface.SelectedItem;

				m_cbMember.Items.AddRange( m_scriptLineEdit.GetMethods( data.TypeRef, true ) );

				if( m_cbMember.Items.Count > 0 )
				{
					m_cbMember.SelectedIndex = 0;
					m_btnInsert.Enabled = true;
				}
                else
				{
					m_btnInsert.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Points the documentation browser at the chosen type with an empty member name, then
		/// reloads the members for that type.
		/// </summary>
		private void m_cbInterface_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if( m_cbInterface.SelectedIndex > -1 )
			{
				TypeData data = (TypeData) m_cbInterface.SelectedItem;

				m_docBrowser.SetIdentifiers( data.FullName, "" );
				fillMembersList();
			}
		}

		private void m_cbMember_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if( m_cbMember.SelectedIndex > -1 )
			{
				MethodData data = (MethodData) m_cbMember.SelectedItem;
				m_docBrowser.SetIdentifiers( data.TypeName, data.Name );
			}
		}

		private void m_btnInsert_Click(object sender, EventArgs e)
		{
			string localMethodName;
			StringBuilder sb = new StringBuilder();
			// Builds two lines: one that obtains the interface instance, then one that calls the
			// selected member on it.
			TypeData data = (TypeData) m_cbInterface.SelectedItem;
            // The factory type name is the interface's namespace plus "Instrument"; for example
            // "A.B.IFoo" yields "A.B.Instrument". localMethodName receives the variable name the
            // first generated line uses.
            sb.Append(m_scriptLineEdit.GenerateMethodCall(ScriptLanguage, data.FullName.Substring(0, data.FullName.LastIndexOf(".")) + Type.Delimiter + "Instrument",
				"GetInterfaceInstance", data.FullName, "instrumentVariableName", new string[] { m_cbInterface.SelectedItem.ToString() }, out localMethodName ));
			sb.Append( Environment.NewLine );
			MethodData method = (MethodData) m_cbMember.SelectedItem;
			// When no member is selected, the method returns before anything is inserted.
			if( method == null )
				return;
			// getting parameters
			ParameterData[] parameters = m_scriptLineEdit.GetParameters( method.MethodInfoRef );
			object[] methodParameters;
			if( parameters != null )
			{
				// Each parameter contributes its type name, so the generated call lists parameter
				// types as placeholders; a null parameter array yields an empty list.
				methodParameters = new string[parameters.Length];
				for ( int i=0; i < parameters.Length; i++ )
				{
					methodParameters[i] = parameters[i].TypeName;
				}
			}
			else
			{
				methodParameters = new string[0];
			}
			// The variable from the first call becomes the target of the member call.
			sb.Append( m_scriptLineEdit.GenerateMethodCall( ScriptLanguage, method.TypeName, method.Name, string.Empty, localMethodName, methodParameters, out localMethodName ) );
			sb.Append( Environment.NewLine );
			// Assigning SelectedText replaces the current selection or inserts at the caret.
			m_rtxtScript.SelectedText = sb.ToString();
		}

        
		private void m_rtxtScript_TextChanged(object sender, EventArgs e)
		{
			m_isScriptModified = true;
			updatePageControlsStates();
		}

		/// <summary>
		/// A new dialog is built on each use, so the load and save paths never share leftover
		/// settings such as AllowReadOnly or the input title.
		/// </summary>
		private void initializeOpenSaveDialog()
		{
			m_openSaveDialog = new PopupOpenSave();
			m_openSaveDialog.DialogTitleSave = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Presentation.Message.NewScript" );
			m_openSaveDialog.DialogTitleOpen = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Presentation.Message.LoadScript" );
			m_openSaveDialog.Filter = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.FileFilter" );
			m_openSaveDialog.FilterIndex = 0;
			m_openSaveDialog.ButtonCancel = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Presentation.Cancel" );
			m_openSaveDialog.ButtonOpen = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Presentation.Load" );
			m_openSaveDialog.DefExt = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.DefaultExtension" );
			m_openSaveDialog.FolderName = SuiBase.Instance.ScriptDataPath;
			m_openSaveDialog.EditLabel = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.InputDialog.EditFileName.EnterFileName" );
		}

		private void m_btnNew_Click(object sender, EventArgs e)
		{
			// Check if the current file has been modified, and ask for save
			saveFile( true );

			// The current file is saved or discarded first; the template is then written to the
			// new file at once so the disk matches the editor.
			if( createNewFile() )
			{
				m_isFileLoaded = true;
				m_rtxtScript.Clear();
				InsertScriptTemplate();

				saveFile( false );
				// Clearing the editor and inserting the template marked the script modified, so
				// the flag is reset after the save.
				m_isScriptModified = false;
				updatePageControlsStates();
				updatePageTitle();
			}

			m_rtxtScript.Focus();
		}

		private bool createNewFile()
		{
			// The window handle is passed to the dialog as its owner.
			int		parentHwnd = (int) this.Handle;
			bool	returnVal = false;

			initializeOpenSaveDialog();
			m_openSaveDialog.InputDialogTitle = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.InputDialog.Title.NewScriptFile" );
			m_openSaveDialog.FileName = getDefaultScriptFileName();

			bool allowRetry = true;
			do
			{
				allowRetry = true;
				m_openSaveDialog.ShowSaveDlg( ref parentHwnd );

				if( !m_openSaveDialog.Canceled )
				{
					// The current file name is taken from the dialog before the file is created,
					// so it changes even if creation then fails.
					m_currentFileName = m_openSaveDialog.FileName;

					FileStream file = null;
					try
					{
						// FileMode.Create creates the file or truncates an existing one to zero
						// length, leaving an empty file that saveFile later fills.
						file = new FileStream( m_currentFileName, FileMode.Create );
						m_isFileReadOnly = false;
						returnVal = true;
					}
					catch( PathTooLongException )
					{
						// allowRetry becomes false only here, so the dialog reopens only after a
						// PathTooLongException; an IOException shows a message and the loop ends
						// with false.
						allowRetry = false;
						returnVal = false;
					}
					catch( IOException err )
					{
						m_isFileLoaded = false;
						MessageBox.Show( err.Message, SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.Title.ErrorSavingFile"), MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
					finally
					{
						if( file != null )
							file.Close();
					}
				}
			}
			while( !allowRetry && !m_openSaveDialog.Canceled );

			return returnVal;
		}

		private void m_btnLoad_Click(object sender, EventArgs e)
		{
			// Check if the current file has been modified, and ask for save
			saveFile( true );

			// load file...
			if( loadFile() )
			{
				m_isFileLoaded = true;
				// Assigning the loaded text raised TextChanged, so the modified flag is cleared
				// afterwards.
				m_isScriptModified = false;
				updatePageControlsStates();
				updatePageTitle();

				m_rtxtScript.Focus();
			}
		}

		private bool loadFile()
		{
			bool	returnVal = false;
			int		parentHwnd = (int) this.Handle;
			int		menuHwnd = (int) IntPtr.Zero;
			bool	doneReading = false;

			initializeOpenSaveDialog();
			m_openSaveDialog.InputDialogTitle = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.InputDialog.Title.LoadScriptFile" );
			m_openSaveDialog.AllowReadOnly = true;

			// The open dialog is shown again until a file is read or the user cancels.
			while( !doneReading )
			{
				// The file is read only when this call returns true; a false result with no cancel
				// shows the dialog again.
				bool readOnly = m_openSaveDialog.ShowOpenDlg( ref parentHwnd, ref menuHwnd );

				if( !m_openSaveDialog.Canceled )
				{
					if(readOnly)
					{
						byte[] data = null;
						if( File.Exists( m_openSaveDialog.FileName ) )
						{
							FileStream stream = null;
							try
							{
								stream = new FileStream( m_openSaveDialog.FileName, FileMode.Open, FileAccess.Read );
								data = new byte[stream.Length];
								stream.Read( data, 0, data.Length );
							}
							catch( IOException err )
							{
								m_isFileLoaded = false;
								MessageBox.Show( this, err.Message, SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.Message.UnableToLoadFile" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
								// The finally block still closes the stream before continue
								// reopens the dialog.
								continue;
							}
							finally
							{
								if( stream != null )
									stream.Close();
							}

							// The attribute is taken from disk, not from the dialog, and later
							// makes saveFile write to a new file.
							m_isFileReadOnly = (File.GetAttributes( m_openSaveDialog.FileName ) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

							if( data != null )
							{
								if( data.Length > 0 )
									m_rtxtScript.Text = Encoding.ASCII.GetString( data );
								else
									m_rtxtScript.Text = string.Empty;
							}
							else
							{
								m_rtxtScript.Text = string.Empty;
							}

							returnVal = true;
							m_currentFileName = m_openSaveDialog.FileName;
							doneReading = true;
						}
						else
						{
							string error = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.Message.UnableToLoadFile" );
							string desc = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.FileDoesNotExist" );

							MessageBox.Show( this, error, desc, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}


					}
				}
				else
				{
					doneReading = true;
				}
			}

			return returnVal;
		}

		private void m_btnSave_Click(object sender, EventArgs e)
		{
			saveFile( false );

			m_rtxtScript.Focus();
		}

		private bool showSaveChangesMessageBox()
		{
			bool returnVal = false;
			string desc = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Script.Query.SaveChangesScriptFile");
			string title = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Script.Query.SaveChanges");
			// Yes returns true; No returns false, which discards the changes.
			DialogResult result = MessageBox.Show( this.ParentForm, desc, title, MessageBoxButtons.YesNo );

			returnVal = ( result == DialogResult.Yes );
			return returnVal;
		}

		/// <summary>
		/// With showConfirmationDialog true, the user is asked before modified text is written;
		/// with false, modified text is written directly. Unmodified text is not written unless the
		/// current file turned read-only.
		/// </summary>
		private void saveFile( bool showConfirmationDialog )
		{
			// Starts as the modified flag, so an unmodified script is skipped unless the read-only
			// branch below sets it.
			bool result = m_isScriptModified;
			if( m_isScriptModified )
			{
				if( showConfirmationDialog )
				{
					result = showSaveChangesMessageBox();
				}
			}

			if( m_isFileLoaded && File.Exists( m_currentFileName ) )
			{
				//check if readOnly -> load another file with saveas
				if( (File.GetAttributes( m_currentFileName ) & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
				{
					string desc = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Script.Message.ReadOnlyPropertyChanged");
					string title = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Script.Message.UnableToSaveFile");
					MessageBox.Show( this, desc, title, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					result = createNewFile();

					if( !result )
					{
						m_isFileReadOnly = true;
					}
				}
			}
            

			if( result )
			{
				do
				{
					// A missing or read-only file is replaced by a new one before writing; if that
					// fails the write is skipped.
					if( !m_isFileLoaded || m_isFileReadOnly )
					{
						m_isFileLoaded = createNewFile();
					}

					if( m_isFileLoaded )
					{
						byte[] data = Encoding.ASCII.GetBytes( m_rtxtScript.Text );

						// write file
						FileStream stream = null;
						try
						{
							// FileMode.Create truncates the file, so the editor text replaces the
							// previous contents entirely.
							stream = new FileStream( m_currentFileName, FileMode.Create, FileAccess.ReadWrite );
							stream.Write( data, 0, data.Length );
							stream.Flush();

							m_isScriptModified = false;
						}
						catch( IOException err )
						{
							// Clearing the loaded flag makes the loop ask for a new file on the
							// next pass.
							m_isFileLoaded = false;
							MessageBox.Show( err.Message, SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.Title.ErrorSavingFile"), MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
						catch( Exception err )
						{
							Console.WriteLine( err );
							MessageBox.Show( err.Message, SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.Title.ErrorSavingFile"), MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
						finally
						{
							if( stream != null )
							{								try
								{
									stream.Close();
								}
								catch( IOException )
								{
									// If Close itself throws, the stream is dropped without
									// running its finalizer.
									GC.SuppressFinalize( stream );
									stream = null;
								}
							}
						}
					}
				}
				while( !m_isFileLoaded && !m_openSaveDialog.Canceled );
			}

			updatePageControlsStates();
			updatePageTitle();
		}

		/// <summary>
		/// Record's button has LedAutoOnOff set, and this handler treats a lit LED as a start
		/// request and an unlit one as a stop request.
		/// </summary>
		protected virtual void m_lbtnRecord_Click(object sender, EventArgs e)
		{

			if( m_lbtnRecord.LedValue )
			{
				// Check if the current file exists, and ask for save
				if( m_isFileLoaded )
				{
					saveFile( true );
				}

				// If the user cancels the new file, the LED is switched back off so the button
				// does not show recording.
				if( createNewFile() )
				{
					m_rtxtScript.Clear();
					m_isFileLoaded = true;
					ScriptRecorder.StartRecorder( ScriptLanguage, m_scriptGenerator );
					updatePageTitle();
				}
				else
				{
					m_lbtnRecord.LedValue = false;
				}
			}
			else
			{
				ScriptRecorder.StopRecorder();
				// The recorded code replaces the editor text and is saved without asking.
				m_rtxtScript.Text = ScriptRecorder.ScriptCode;
				saveFile( false );
			}

			updatePageControlsStates();
		}

		private void m_lbtnPlay_Click(object sender, EventArgs e)
		{
			try
			{
				// Play's LED is set only by code: lit means a script is running, so a click while
				// lit stops it.
				if( m_lbtnPlay.LedValue )
				{
					stopPlayback();
				}
				else
				{
					startPlayback();
				}
			}
			catch( ErrorOccuredException ex )
			{
				m_isScriptPlaying = false;
				updatePageControlsStates();

				m_tbOutput.AppendText( Environment.NewLine );
				string title = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.ErrorOccured" );
				string text = "---" + Environment.NewLine + title + Environment.NewLine + "---" + Environment.NewLine;
				m_tbOutput.AppendText( text );
				m_tbOutput.AppendText( ex.Message );
				m_lbtnPlay.LedValue = false;
			}			
		}

		private void startPlayback()
		{
			// Setting the playing flag first disables the Record button while the script runs.
			m_isScriptPlaying = true;
			updatePageControlsStates();

			m_lbtnPlay.LedValue = true;
			// Clearing the output raises TextChanged, which switches to the Output tab and so
			// disables the editor tools.
			m_tbOutput.Clear();

			string outputHeader = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.Playback.Start" );
			m_tbOutput.Text += String.Format( outputHeader, m_currentFileName );

			// The editor text is played with the debug choice, and output goes to the Output tab
			// through a text writer.
			m_scriptPlayer.ProcessScript( m_rtxtScript.Text, String.Empty, m_chkDebugMode.Checked, new TextboxWriter( m_tbOutput ) );
		}

		private void stopPlayback()
		{
			m_scriptPlayer.StopScript();
			m_lbtnPlay.LedValue = false;
			
			// Throw an exception, so the catch section in the calling method executes
			throw new ErrorOccuredException( SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.Playback.Aborted" ) );
		}

		private void m_scriptPlayer_ScriptCompleted( object sender, ScriptCompletedEventArgs e )
		{
			if( InvokeRequired )
			{
				// The player may raise this from another thread; BeginInvoke reposts the call on
				// the UI thread, and the early return keeps the body from running twice.
				BeginInvoke( new ScriptCompletedEventHandler( m_scriptPlayer_ScriptCompleted ), new object[] { sender, e } );
				return;
			}
			m_lbtnPlay.LedValue = false;
			m_isScriptPlaying = false;
			updatePageControlsStates();

			string outputFooter = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.Playback.Complete" );
			m_tbOutput.Text += Environment.NewLine;
			m_tbOutput.Text += String.Format( outputFooter, m_currentFileName );
		}

		private void m_scriptPlayer_ScriptError( object sender, ScriptErrorEventArgs e )
		{
			if( InvokeRequired )
			{
				BeginInvoke( new ScriptErrorEventHandler( m_scriptPlayer_ScriptError ), new object[] { sender, e } );
				return;
			}
			// Unlike the completed handler, this one leaves the Play LED unchanged.
			m_isScriptPlaying = false;
			updatePageControlsStates();

			m_tbOutput.AppendText( Environment.NewLine );
			string title = SuiBase.Instance.ProtocolTranslator.GetString( "Protocol.Script.ErrorOccured" );
			string text = "---" + Environment.NewLine + title + Environment.NewLine + "---" + Environment.NewLine;
			m_tbOutput.AppendText( text );
			m_tbOutput.AppendText( e.Exception.Message );
		}

		private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			updatePageControlsStates();
		}

		private bool IsDotNetSdkInstalled()
		{
			bool returnVal = false;
			RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;

			try
			{
				using( RegistryKey sdkInstallRootv11Key = localMachine.OpenSubKey( @"SOFTWARE\Microsoft\.NETFramework" ) )
				{
					// Convert.ToString turns a missing value into an empty string, so a missing
					// key or value both give false.
					if( sdkInstallRootv11Key != null && !Convert.ToString( sdkInstallRootv11Key.GetValue( "sdkInstallRootv1.1" ) ).Equals( string.Empty ) )
					{
						returnVal = true;
					}
				}
			}
			catch( ArgumentException )
			{
				returnVal = false;
			}

			return returnVal;
		}

		private void m_tbOutput_TextChanged(object sender, EventArgs e)
		{
			// Any output change brings the Output tab forward; the tab change then refreshes the
			// control states.
			m_tabControl.SelectedTab = m_tabPageOutput;
			m_tbOutput.Focus();
		}

		private void updatePageControlsStates()
		{
			// Save needs modified text and no recording; New and Load are also blocked while
			// recording.
			m_btnSave.Enabled = m_isScriptModified && !m_lbtnRecord.LedValue;
			m_btnLoad.Enabled = !m_lbtnRecord.LedValue;
			m_btnNew.Enabled = !m_lbtnRecord.LedValue;

			m_rtxtScript.Enabled = ( m_isFileReadOnly || m_isFileLoaded );
			// Play requires a loaded, non-empty script and is blocked by the no-hosted and demo
			// command-line modes.
			m_lbtnPlay.Enabled = ( m_isFileLoaded && m_rtxtScript.Text.Length > 0 )
				&& !CommandLineParserBase.Instance.IsNoHosted
				&& !CommandLineParserBase.Instance.IsDemoModeEnabled;

			m_lbtnRecord.Enabled = !m_isScriptPlaying;

			bool isEditTabSelected = ( m_tabControl.SelectedTab == m_tabPageEditor );
			// The insert tools work only on the Edit tab with an enabled editor.
			m_btnKeyboard.Enabled = isEditTabSelected && m_rtxtScript.Enabled;
			m_cbInterface.Enabled = isEditTabSelected && m_rtxtScript.Enabled;
			m_cbMember.Enabled = isEditTabSelected && m_rtxtScript.Enabled;
			m_btnInsert.Enabled = isEditTabSelected && m_rtxtScript.Enabled;

			m_chkDebugMode.Enabled = m_lbtnPlay.Enabled;
		}

		private void updatePageTitle()
		{
			string scriptTitle = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Script.Title");

			StringBuilder sb = new StringBuilder(scriptTitle);
			if( m_isFileLoaded )
			{
				sb.Append( " [" + m_currentFileName + "]" );
			}

			m_SepTitle.Text = sb.ToString();
		}

		protected virtual void InsertScriptTemplate()
		{
		}

		/// <summary>
		/// Finds the first free numbered name in the script folder; if Title0 and Title1 exist,
		/// index stops at 2. The name is returned without its extension.
		/// </summary>
		private string getDefaultScriptFileName()
		{
			Translator	trans = SuiBase.Instance.ProtocolTranslator;
			string		scriptTitle = trans.GetString("Protocol.Script.Title");
			string		scriptExt = trans.GetString("Protocol.FileExtension.Script");
			int			index = -1;
			string		fileName = string.Empty;

			do
			{
				index++;
				fileName = string.Format( "{0}{1}.{2}", scriptTitle, index, scriptExt );
			}
			while( File.Exists( Path.Combine( SuiBase.Instance.ScriptDataPath, fileName ) ) );

			return string.Format( "{0}{1}", scriptTitle, index );
		}

		protected void m_btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// A missing help file is reported to the user instead of propagating.
				SuiBase.Instance.ShowInstrumentHelp();
			}
			catch( FileNotFoundException )
			{
				Translator trans = SuiBase.Instance.ProtocolTranslator;
				MessageBox.Show( trans.GetString("Protocol.Presentation.Message.ScriptHelpFileNotInstalled"), trans.GetString( "Protocol.Presentation.Message.Title.ErrorLoadingScriptHelpFile" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
