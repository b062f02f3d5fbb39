/*
 * Borderless 800x600 application form that other forms build on. The constructor reads the folder
 * and shell configuration, sets the thread culture, loads the protocol translator, and creates the
 * virtual keyboard and a one-second clock timer. If any of that fails it shows an error box but
 * still lays out the designer controls. On Load a WindowMaker is created and the title controls
 * are recolored. Folder tabs work in a fixed order: MaxTopFolderAvailable allocates the button
 * array, m_topFolder holds the folders, and createTabButton adds one tab per folder. Selecting a
 * tab calls showTab, which clears every folder and then shows only the chosen one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop;
using Ralsanex.Kernos.Plc.PlcBattery.Interop;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Presentation.UI;
using Ralsanex.Protocol.Services.Persistency;

using Ralsanex.Kernos.Shell.Configuration.Compatibility;

namespace Ralsanex.Protocol.Design.Sui
{
	public class SuiBase : System.Windows.Forms.Form
	{
		#region const declaration
		protected const int TITLE_SPACING = 5;
		protected const int TITLE_HEIGHT = 36;
		#endregion

		#region enum declaration
		/// <summary>
		/// Max is one past the last folder kind, so it equals the number of kinds, 5.
		/// </summary>
		public enum CommonTopFolderType { Test=0, System=1, Tools=2, About=3, Settings=4, Max=5 };

		#endregion
	
		#region member attributes
		/// <summary>
		/// Static form reference returned by Instance and used by the timer callback; while it is
		/// null, clock ticks do nothing.
		/// </summary>
		protected static SuiBase s_instance = null;

        // those directories are relative to the application data path
        private readonly string[] m_appDirectoriesUnderData = { "Scripts", "Reports", "Configuration" };
		
		protected string m_instrumentHelpFileName;

		/// <summary>
		/// Indexed the same way as the tab buttons. showTab, the help button, GetTopFolder and
		/// GenerateAvailableSection all read its Length, so it must be allocated before a tab is
		/// selected or help is requested.
		/// </summary>
		protected TopFolder[] m_topFolder;
		
		// The first m_maxTestTopFolder are test folder
		private int m_maxTestTopFolderAvailable = 0; 
		
		/// <summary>
		/// Total folder count. Indexes from m_maxTestTopFolderAvailable up to this value are the
		/// non-test folders that GenerateAvailableSection appends after the chosen test folder.
		/// </summary>
		private int m_maxTopFolderAvailable = 0;
		protected string[] m_commandLineArgs;
		
		protected WindowMaker m_wMaker;
	
		protected bool m_isApplicationExiting = false;
	
		protected PopupSplashScreen m_splashScreen = null;
		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why DisplayTime
		/// marshals its work back to the UI thread.
		/// </summary>
		private System.Timers.Timer m_timer;

		protected SuiPowerUpPersistencyMgr m_suiPowerUpPersistMgr = null;

		protected string m_xmlApplicationTag;
	 
		// The shell related information
		protected string m_shellConfigPath;
		protected string m_shellDataPath;
		protected string m_applicationConfigurationPath;
		protected string m_applicationDataPath;
		protected string m_dictPath;
		protected string m_helpPath;
		protected string m_languageName;
		protected ColorTheme	m_colorTheme;
		protected bool			m_isKbdRequired;
		protected KeyboardLayout	m_fullKbdLayout;
		protected KernosPlatform 	m_platformType;


		/// <summary>
		/// -1 means no tab has been shown yet, so a first selection of index 0 still counts as a
		/// change and runs showTab. The help button uses this index to pick the folder whose topics
		/// are listed.
		/// </summary>
		protected int m_curSelectionTab = -1;

		protected AppStubClass		m_appStub;
		
		protected XWindowControl		m_bttnMinimize;
		protected XWindowControl		m_bttnCloseApplication;
		protected XWindowControl		m_bttnHelp;
		protected XBattery				m_battery;
		private PowerInfoClass		m_powerInfo = new PowerInfoClass();
		protected XPanel				m_mainPanel;
		protected XPanel				m_toolBar;

		protected XTabButton[] m_bttnTopFolder;

		protected XTabStrip m_tabFolder;

		protected Translator m_protocolTranslator = null;
		protected Translator m_applicationTranslator = null;

		protected VirtualKeyboard m_virtualKeyboard = null;

		protected HelpResolver m_helpResolver;

		protected SuiPreferencesBase m_suiPreferences = null;

		protected Label m_platformTime;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Protected constructor
		protected SuiBase()
		{

			
			// Any failure while reading configuration, building the culture or loading the
			// translator assembly lands in the catch. Fields after the failing step keep their
			// defaults; if it fails before the translator is created, ProtocolTranslator stays
			// null and SuiBase_Closing then skips its confirmation.
			try
			{
				// shell configuration information
				FoldersConfiguration	folderConfiguration = new FoldersConfiguration();
				m_shellConfigPath = folderConfiguration.ConfigurationPath;
				m_shellDataPath = folderConfiguration.DataPath;
				m_dictPath = folderConfiguration.DictionaryPath;
				m_helpPath = folderConfiguration.HelpPath;

				ShellConfiguration		shellConfiguration = new ShellConfiguration();
				m_languageName = shellConfiguration.LanguageShortName;
				m_colorTheme	= shellConfiguration.ShellColorTheme;
				m_isKbdRequired = shellConfiguration.VirtualKeyboardRequired;
				m_fullKbdLayout	= shellConfiguration.VirtualKeyboardLayout;
				m_platformType	= shellConfiguration.PlatformType;


				// Setup the language
				CultureInfo cultureInfo = new CultureInfo(m_languageName);
				// Both the UI culture, which drives resource lookup, and the thread's formatting
				// culture take the shell language.
				Thread.CurrentThread.CurrentUICulture = cultureInfo;
				Application.CurrentCulture = cultureInfo;

				// Create the protocol application translator
				String assemblyFileName = Path.Combine( DictionaryPath, "Ralsanex.Protocol.Services.Presentation.Language.dll" );
				String className = "Ralsanex.Protocol.Services.Presentation.Language.PresentationLanguage";
				// The translator loads its strings from an assembly in the dictionary folder, so
				// DictionaryPath must already be set above.
				m_protocolTranslator = new Translator( assemblyFileName, className, Application.CurrentCulture );


				m_virtualKeyboard = new VirtualKeyboard();
				m_virtualKeyboard.HelpButtonPressed += new EventHandler(m_virtualKeyboard_HelpButtonPressed);

				m_timer = new System.Timers.Timer();
				// The handler is static and reaches the form through Instance, not through this.
				m_timer.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
				m_timer.Interval = 1000; // 1 second
				m_timer.Start();
			}
			catch
			{
				// Only a message is shown here; construction carries on and InitializeComponent
				// still runs.
				MessageBox.Show("Missing Folder and Shell Configuration. \n Please install the missing components and run the application.", "DORLEREX Protocol", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_bttnMinimize = new Ralsanex.Selnerix.UI.Controls.Win.XWindowControl();
			this.m_bttnCloseApplication = new Ralsanex.Selnerix.UI.Controls.Win.XWindowControl();
			this.m_mainPanel = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
			this.m_battery = new Ralsanex.Kernos.UI.Controls.Win.XBattery();
			this.m_platformTime = new System.Windows.Forms.Label();
			this.m_toolBar = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
			this.m_bttnHelp = new Ralsanex.Selnerix.UI.Controls.Win.XWindowControl();
			this.m_tabFolder = new Ralsanex.Selnerix.UI.Controls.Win.XTabStrip();
			this.m_helpResolver = new Ralsanex.Selnerix.UI.Controls.Win.HelpResolver(this.components);
			this.SuspendLayout();
			// 
			// m_bttnMinimize
			// 
			this.m_bttnMinimize.ControlType = Ralsanex.Selnerix.UI.Controls.Win.XWindowControlType.WCT_Minimize;
			this.m_bttnMinimize.Location = new System.Drawing.Point(680, 1);
			this.m_bttnMinimize.Name = "m_bttnMinimize";
			this.m_bttnMinimize.Size = new System.Drawing.Size(36, 26);
			this.m_bttnMinimize.TabIndex = 5;
			this.m_bttnMinimize.Click += new System.EventHandler(this.m_bttnMinimize_Click);
			// 
			// m_bttnCloseApplication
			// 
			this.m_bttnCloseApplication.ControlType = Ralsanex.Selnerix.UI.Controls.Win.XWindowControlType.WCT_Close;
			this.m_bttnCloseApplication.Location = new System.Drawing.Point(762, 1);
			this.m_bttnCloseApplication.Name = "m_bttnCloseApplication";
			this.m_bttnCloseApplication.Size = new System.Drawing.Size(36, 26);
			this.m_bttnCloseApplication.TabIndex = 7;
			this.m_bttnCloseApplication.Click += new System.EventHandler(this.m_bttnCloseApplication_Click);
			// 
			// m_mainPanel
			// 
			this.m_mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_mainPanel.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_mainPanel.Image = null;
			this.m_mainPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_mainPanel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_mainPanel.Location = new System.Drawing.Point(5, 31);
			this.m_mainPanel.Name = "m_mainPanel";
			this.m_mainPanel.PanelBorder = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_mainPanel.Size = new System.Drawing.Size(790, 532);
			this.m_mainPanel.TabIndex = 8;
			this.m_mainPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_mainPanel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_battery
			// 
			this.m_battery.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_battery.Location = new System.Drawing.Point(668, 566);
			this.m_battery.Name = "m_battery";
			this.m_battery.Size = new System.Drawing.Size(128, 16);
			this.m_battery.TabIndex = 4;
			this.m_battery.TabStop = false;
			this.m_battery.Text = "xBattery1";
			// 
			// m_platformTime
			// 
			this.m_platformTime.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_platformTime.Location = new System.Drawing.Point(668, 582);
			this.m_platformTime.Name = "m_platformTime";
			this.m_platformTime.Size = new System.Drawing.Size(128, 15);
			this.m_platformTime.TabIndex = 6;
			this.m_platformTime.Text = "label1";
			this.m_platformTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_toolBar
			// 
			this.m_toolBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_toolBar.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_toolBar.Image = null;
			this.m_toolBar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_toolBar.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_toolBar.Location = new System.Drawing.Point(5, 561);
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.PanelBorder = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_toolBar.Size = new System.Drawing.Size(660, 36);
			this.m_toolBar.TabIndex = 9;
			this.m_toolBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_toolBar.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_bttnHelp
			// 
			this.m_bttnHelp.ControlType = Ralsanex.Selnerix.UI.Controls.Win.XWindowControlType.WCT_Help;
			this.m_bttnHelp.Location = new System.Drawing.Point(721, 1);
			this.m_bttnHelp.Name = "m_bttnHelp";
			this.m_bttnHelp.Size = new System.Drawing.Size(36, 26);
			this.m_bttnHelp.TabIndex = 10;
			this.m_bttnHelp.Click += new System.EventHandler(this.m_bttnHelp_Click);
			// 
			// m_tabFolder
			// 
			this.m_tabFolder.BackColor = System.Drawing.SystemColors.Control;
			this.m_tabFolder.Location = new System.Drawing.Point(8, 3);
			this.m_tabFolder.Name = "m_tabFolder";
			this.m_tabFolder.SelectedTabColor = System.Drawing.Color.LightSteelBlue;
			this.m_tabFolder.Size = new System.Drawing.Size(443, 29);
			this.m_tabFolder.TabIndex = 11;
			this.m_tabFolder.SelectedItemChanged += new Ralsanex.Selnerix.UI.Controls.Win.SelectedItemChangedEventHandler(this.m_tabFolder_OnSelectedItemChanged);
			// 
			// m_helpResolver
			// 
			this.m_helpResolver.Culture = null;
			this.m_helpResolver.HelpfileURL = "";
			this.m_helpResolver.RelationshipXml = "";
			// 
			// SuiBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.ControlBox = false;
			this.Controls.Add(this.m_tabFolder);
			this.Controls.Add(this.m_bttnHelp);
			this.Controls.Add(this.m_toolBar);
			this.Controls.Add(this.m_bttnMinimize);
			this.Controls.Add(this.m_bttnCloseApplication);
			this.Controls.Add(this.m_mainPanel);
			this.Controls.Add(this.m_battery);
			this.Controls.Add(this.m_platformTime);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SuiBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SuiBase_Closing);
			this.Load += new System.EventHandler(this.SuiBase_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SuiBase_HelpRequested);
			this.ResumeLayout(false);

		}
		#endregion

				
		#region Public properties
		/// <summary>
		/// Comes from the help resolver, whose URL InitializeComponent sets to an empty string.
		/// </summary>
		public string HelpFileName
		{

			get
			{
				return m_helpResolver.HelpfileURL;
			}

		}

		public String XMLApplicationTag
		{
			get
			{
				return m_xmlApplicationTag;
			}

			set
			{
				m_xmlApplicationTag = value;
			}
		}

		public String XMLApplicationPath
		{
			get
			{
				// For example, a tag of "Foo" gives "DOCUMENT.Foo.SETTINGS"; a null tag
				// concatenates as empty and gives "DOCUMENT..SETTINGS".
				return "DOCUMENT." + XMLApplicationTag + ".SETTINGS";
			}
		}

		public SuiPreferencesBase SuiPreferencesInstance
		{
			get
			{
				return m_suiPreferences;
			}
			set
			{
				// Write-once: after the first non-null value is stored, later assignments are
				// ignored. Assigning null leaves the slot open.
				if(m_suiPreferences == null)
				{
					m_suiPreferences = value;
				}
			}
		}

		public bool IsApplicationExiting
		{
			get
			{
				return m_isApplicationExiting;
			}
		}
		

		public PopupSplashScreen SplashSrceen
		{
			get
			{
				return m_splashScreen;
			}
		}

		public static SuiBase Instance
		{
			get
			{
				return s_instance;
			}
		}

		public SuiPowerUpPersistencyMgr SuiPowerUpPersistMgr
		{
			get
			{
				return m_suiPowerUpPersistMgr;
			}
			set
			{
				m_suiPowerUpPersistMgr = value;
			}
		}

		public String[] CommandLineArgs
		{
			get
			{
                return m_commandLineArgs;
			}
		}

		public String[] ApplicationDataDirectories
		{
			get
			{
				// Returns the live array, so a caller that changes an element also changes the
				// three paths derived below.
				return m_appDirectoriesUnderData;
			}
		}

		public String ConfigurationDataPath
		{
			get
			{
				// Index 2 is "Configuration". These three properties rely on the array order
				// Scripts, Reports, Configuration. Path.Combine throws if AppDataPath is still
				// null.
				return Path.Combine( AppDataPath, m_appDirectoriesUnderData[2] );
			}
		}

		public String ReportDataPath
		{
			get
			{
				// Index 1 is "Reports".
				return Path.Combine( AppDataPath, m_appDirectoriesUnderData[1] );
			}
		}

		public String ScriptDataPath
		{
			get
			{
				// Index 0 is "Scripts".
				return Path.Combine( AppDataPath, m_appDirectoriesUnderData[0] );
			}
		}
		
        public String AppConfigurationPath
		{
			get
			{
				return m_applicationConfigurationPath;
			}

            set
            {
                m_applicationConfigurationPath = value;
            }
		}
		

		public String AppDataPath
		{
			get
			{
				return m_applicationDataPath;
			}
			set
            {
				m_applicationDataPath = value;
            }
		}

		public String ShellDataPath
		{
			get
			{
				return m_shellDataPath;
			}
		}

		public String ShellConfigPath
		{
			get
			{
				return m_shellConfigPath;
			}
		}

		public String DictionaryPath
		{
			get
			{
				return m_dictPath;
			}
		}

		public String LanguageName
		{
			get
			{
				return m_languageName;
			}
		}

		public bool IsKeyboardRequired
		{
			get {return m_isKbdRequired;}
		}

		public KeyboardLayout FullKeyboardLayout
		{
			get {return m_fullKbdLayout;}
		}

		public KernosPlatform PlatformType
		{
			get {return m_platformType;}
		}

		public Translator ProtocolTranslator
		{
			get
			{
				return m_protocolTranslator;
			}
		}

		public VirtualKeyboard VirtualKeyboard
		{
			get
			{
				return m_virtualKeyboard;
			}
		}

		public Translator ApplicationTranslator
		{
			get
			{
				return m_applicationTranslator;
			}
			set
			{
				m_applicationTranslator = value;
			}
		}

		protected int MaxTestTopFolderAvailable
		{
			get
			{
				return m_maxTestTopFolderAvailable;
			}

			set
			{
				m_maxTestTopFolderAvailable = value;
			}
		}
	

		protected int MaxTopFolderAvailable
		{
			get
			{
				return m_maxTopFolderAvailable;
			}

			set
			{
				m_maxTopFolderAvailable = value;
				// Setting the count reallocates the button array and drops any buttons stored
				// before, so set it before createTabButton fills the array.
				m_bttnTopFolder = new XTabButton[m_maxTopFolderAvailable];
			}

		}
		
		public AppStubClass AppStub
		{
			get
			{
				return m_appStub;
			}
			set
			{
				m_appStub = value;
			}
		}
		
		public WindowMaker WindowMaker
		{
			get
			{
				return m_wMaker;
			}
		}
		#endregion

		#region Private event handler
		/// <summary>
		/// Every close asks for confirmation, including one started by Close(), unless the
		/// translator was not created. Answering anything other than Yes cancels it. Needs
		/// CommandLineParserBase.Instance to be non-null when the translator exists.
		/// </summary>
		private void SuiBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( ProtocolTranslator == null )
			{
				return;
			}
			// The translated texts are used as format patterns and filled in with the application
			// name from the command-line parser.
			String  msg = String.Format( ProtocolTranslator.GetString("Protocol.Presentation.Message.ExitWithUnsavedInformation"), CommandLineParserBase.Instance.ApplicationName );
			String title = String.Format( ProtocolTranslator.GetString("Protocol.Presentation.Message.Exit.Title"), CommandLineParserBase.Instance.ApplicationName );

			DialogResult exitAnswer = MessageBox.Show( this, msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			if( exitAnswer != DialogResult.Yes )
			{
				// Cancelling keeps the form open; this also covers closes started by the close
				// button through Close().
				e.Cancel = true;
			}
		}

		private void m_bttnMinimize_Click(object sender, System.EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}

		private void m_bttnCloseApplication_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void SuiBase_Load(object sender, System.EventArgs e)
		{
			m_wMaker = new WindowMaker(this);
			// The color index is the numeric value of the shell color theme.
			m_wMaker.ShellColorIndex = (int)m_colorTheme;

			m_wMaker.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);

			CommandLineParserBase cmdParser = CommandLineParserBase.Instance;
			if (cmdParser != null)
			{
				// Without a parser, the WindowMaker keeps its default IsShellPresent.
				m_wMaker.IsShellPresent = cmdParser.IsShellPresent;
			}

			this.m_bttnMinimize.BackColor = m_wMaker.ShellColor;
			this.m_bttnCloseApplication.BackColor = m_wMaker.ShellColor;
			this.m_platformTime.BackColor = m_wMaker.ShellColor;
			this.m_battery.BackColor = m_wMaker.ShellColor;
				
		}
		#endregion

		#region Public event handler
		public static void DisplayTimeEvent(Object source, ElapsedEventArgs e)
		{
			// Ticks that arrive before the instance is set are dropped.
			if(Instance != null)
			{
				Instance.DisplayTime();
			}
		}

		private void m_tabFolder_OnSelectedItemChanged(object sender, IndexedEventArgs e)
		{
			int newSelectedIndex = e.Index;
			// Out-of-range indices and a repeat of the current tab are ignored, so showTab runs
			// only on a real change. For example, with 3 tabs, index 3, or index 1 while 1 is
			// already shown, does nothing.
			if ((newSelectedIndex >= 0) && (newSelectedIndex < m_tabFolder.Controls.Count) && (newSelectedIndex != m_curSelectionTab))
			{
				m_curSelectionTab = newSelectedIndex;
				showTab(newSelectedIndex);
			}
		}

		private void m_bttnHelp_Click(object sender, System.EventArgs e)
		{
			ArrayList topicList = new ArrayList();
			Hashtable topicHash = new Hashtable(); 

			// Skipped while no tab has been shown (-1). Otherwise the current folder's topics come
			// first in the list.
			if( ( m_curSelectionTab >= 0 ) && ( m_curSelectionTab < m_topFolder.Length ) )
			{
				m_topFolder[ m_curSelectionTab ].GetHelpTopicList( ref topicList, ref topicHash );
			}

			// A context id of -1 means there is no main-window topic, so that entry is left out.
			int id = HelpTopicIdFactoryBase.Instance().GetContextId( "MAIN_APPLICATION" );
			if(id != -1)
			{
				string topic = ProtocolTranslator.GetString( "Protocol.HelpTopic.Title.MainWindow" );
				topicList.Add( topic );
				// Hashtable.Add throws if a folder already supplied a topic with the same
				// translated title.
				topicHash.Add( topic, id );
			}


			HelpChooserDialog dlg = new HelpChooserDialog();
			dlg.TopicList = topicList;
            
			if( dlg.ShowDialog( this ) == DialogResult.OK )
			{
				int topicIndex = dlg.SelectedIndex;
				if( ( topicIndex >= 0 ) && ( topicIndex < topicList.Count ) )
				{
					// The chosen title maps back to its context id through topicHash, which only
					// works if titles are unique.
					int iContextId = (int) topicHash[topicList[topicIndex]];
					showHelp( iContextId );
				}
			}
		}
		#endregion

		#region Overrided events
		private void SuiBase_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            // The help chooser is a modal dialog; post it back to the UI thread
            // so it is displayed once the current event has been processed.
            this.BeginInvoke(new EventHandler(m_bttnHelp_Click), new object[] { sender, hlpevent }); 
            // Marking the event handled keeps it from going on to parent controls.
            hlpevent.Handled = true;
		}

		#endregion

		#region Private event handler
		private void m_virtualKeyboard_HelpButtonPressed(object sender, System.EventArgs e)
		{
			PageInventoryBase pageInventory = PageInventoryBase.Instance();
			if( pageInventory != null )
			{
				ShowHelpDelegate  showHelpDelegate = new ShowHelpDelegate(ShowHelp);
				// Help is posted instead of shown inside the keyboard's event, and it is offered
				// only when a page inventory exists.
				this.BeginInvoke(showHelpDelegate, new object[] { this.Handle, HelpTopicIdFactoryBase.Instance().GetContextId("POPUP_VIRTUAL_KEYBOARD") } );
			}
		}

		private void m_powerInfo_ACLineStatusChange(bool status)
		{
			m_battery.Plugged = status;
		}

		private void m_powerInfo_CurrentCapacityChange(int currentCapacity)
		{
			m_battery.Value = currentCapacity;
		}

		private void m_appStub_QueryEndSession(QueryAnswer pAnswer)
		{
			// Always agrees to end the session.
			pAnswer.Value = true;
		}

		private void m_appStub_ChangeUsageMode(EPlatformUsageMode NewUsageMode)
		{
			switch (NewUsageMode)
			{
				case EPlatformUsageMode.umPlatformLocal:
					break;
				case EPlatformUsageMode.umPlatformRemote:
					break;
				case EPlatformUsageMode.umPlatformLocalLockout:
					break;
				case EPlatformUsageMode.umPlatformRemoteLockout:
					break;
			}
		}
		#endregion
		
		#region Public/protected methods
		public XTabButton GetButtonTopFolder(int tabNumber)
		{
			// Indices at or beyond the folder count return null; for example, with 4 folders, 4
			// yields null.
			if(tabNumber < MaxTopFolderAvailable)
			{
				return m_bttnTopFolder[tabNumber];
			}
			else
			{
				return null;
			}	
		}

		public TopFolder GetTopFolder(uint TabNumber)
		{
			// The parameter is unsigned, so only the upper bound needs checking.
			if(TabNumber < m_topFolder.Length)
			{
				return m_topFolder[TabNumber];
			}
			else
			{
				return null;
			}	
		}
		

		public virtual SuiPersistencyMgr RequestSuiPersistencyMgr()
		{
			// Returns null here. Because the method is virtual, a derived form can override it to
			// hand out a manager, paired with ReleaseSuiPersistencyMgr.
			return null;
		}

		public virtual void ReleaseSuiPersistencyMgr(SuiPersistencyMgr pSuiPersistencyMgr)
		{
		}

		protected void showHelp(int iContextId)
		{
			// Let the help show up while all the mouse and keyboard events are being processed.  Otherwise the NavBar Right and Left Margins
			// get mixed up.
			this.BeginInvoke(new ShowHelpDelegate(ShowHelp), new object[] { this.Handle, iContextId } );
		}

		public void ShowHelp( IntPtr parent, int iContextId )
		{
			this.Cursor = Cursors.WaitCursor;
			// Control.FromHandle maps the posted window handle back to a control that parents the
			// help window. The cursor is reset only if the resolver returns without throwing.
			m_helpResolver.ShowHelp( Control.FromHandle( parent ), iContextId );
			this.Cursor = Cursors.Default;
		}


		public void ShowInstrumentHelp()
		{
			// A null or missing file name fails File.Exists, so the caller gets a
			// FileNotFoundException and no help window.
			if(File.Exists(m_instrumentHelpFileName))
			{
				this.Cursor = Cursors.WaitCursor;
				Help.ShowHelp(this, m_instrumentHelpFileName);
				this.Cursor = Cursors.Default;
			}
			else
			{
				throw new System.IO.FileNotFoundException("File not Found.");
			}
		}

		/// <summary>
		/// It is called from the timer thread and posts the label update to the UI thread. Nothing is shown
		/// until preferences are assigned.
		/// </summary>
		public void DisplayTime()
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(DisplayTime));
				return;
			}
			if(m_suiPreferences != null)
			{
				DateTime now;
				// UTCGMT shows UTC time; any other timezone setting shows local time.
				if(m_suiPreferences.Timezone == TimeZoneType.UTCGMT)
				{
					now = DateTime.UtcNow;
				}
				else
				{
					now = DateTime.Now;
				}
				
				// The text comes from the preferences' display-time formatter, so its format
				// follows the user's preferences.
				m_platformTime.Text = m_suiPreferences.FormatterDisplayTimeInstance.GetDisplayTime(now);
			}
		}
		#endregion

		#region  Public method
		public ArrayList GenerateAvailableSection( System.Xml.XmlDocument currentDoc, int testNumber )
		{
			ArrayList  sectionArray = new ArrayList();
			// For example, with 2 test folders and 5 in total, testNumber 1 collects sections from
			// folder 1 and then from folders 2, 3 and 4, skipping test folder 0. An out-of-range
			// number returns an empty list.
			if((testNumber >= 0) && (testNumber < m_maxTestTopFolderAvailable))
			{
				m_topFolder[testNumber].GetAvailableSection( ref sectionArray, currentDoc);
				for(int i = m_maxTestTopFolderAvailable; i < m_maxTopFolderAvailable; i++)
				{
					m_topFolder[i].GetAvailableSection( ref sectionArray, currentDoc);
				}
			}
			return sectionArray;
		}
		#endregion
	
		#region Protected & private methods
		protected void showTab(int itabIndex)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if(itabIndex >= 0 && itabIndex < m_topFolder.Length)
			{
				// Every folder is hidden and its pages deleted, including the one about to be
				// shown, so only the chosen folder's pages are rebuilt.
				for(int i = 0; i < m_topFolder.Length; i++)
				{
					if(m_topFolder[i] != null)
					{
						m_topFolder[i].Visible = false;
						m_topFolder[i].DeletePages();
					}
				}
				if(m_topFolder[itabIndex] != null)
				{

					m_topFolder[itabIndex].Visible = true;
					m_topFolder[itabIndex].ShowPages(true);
				}

			}
			// The cursor is restored even when the index was out of range and nothing changed.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		protected XTabButton insertTabButton(int indexPos)
		{
			XTabButton button = new XTabButton();
			// Buttons sit side by side at fixed steps; for example, index 2 is placed at x = 150.
			int buttonWidth = 75;
			
			button.BackColor = Color.GhostWhite;
			// Only the first button starts checked, which matches the SelectedIndex = 0 set in
			// createTabButton.
			button.Checked = (indexPos == 0) ? true : false;
			button.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			button.Location = new System.Drawing.Point(buttonWidth * indexPos, 0);
			button.Name = "m_TabTopFolder" + indexPos.ToString();
			button.SelectedTabColor = System.Drawing.Color.LightSteelBlue;
			button.Size = new System.Drawing.Size(buttonWidth, 29);
			button.TabIndex = indexPos;
			button.TabStop = true;
			button.Text = "Test" + indexPos.ToString();
            
			// Add button control
			m_tabFolder.Controls.Add(button);
			// Each button is added both as a child control and as a tab, because the selection
			// handler checks indices against Controls.Count.
			m_tabFolder.Tabs.Add(button);
			return button;
		}
    
		protected void createTabButton()
		{

			CommandLineParserBase cmdParser = CommandLineParserBase.Instance;
			if (cmdParser != null)
			{
				if(cmdParser.IsShellPresent == true)
				{
					// When a shell is present, the minimize button is hidden.
					this.m_bttnMinimize.Visible = false;
				}
			}

			// MaxTopFolderAvailable must be set first, since setting it allocates m_bttnTopFolder.
			for(int i = 0; i < MaxTopFolderAvailable; i++)
			{
				m_bttnTopFolder[i] = insertTabButton(i);
			}

			// Selecting index 0 may raise SelectedItemChanged, which shows folder 0 because
			// m_curSelectionTab starts at -1, so m_topFolder must be filled by then.
			m_tabFolder.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Empty virtual hook; the base class creates no folders.
		/// </summary>
		protected virtual void createTopFolder(){}
		#endregion
	}
}
