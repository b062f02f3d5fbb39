namespace Ralsanex.Protocol.Design.Sui {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using Ralsanex.Kernos.UI.Controls.Win;
    using Ralsanex.Protocol.Services.Persistency;

    /// <summary>
    /// Form du dossier Test.
    /// </summary>
    public class TopFolderTest : TopFolder {

        //----------------
        // MEMBERS 
        //----------------

        /// <summary>
        /// Open/save dialog used to save the test configuration
        /// </summary>
        private PopupOpenSave m_popupOpenSave = null;

        /// <summary>
        /// Button Reset
        /// </summary>
        protected XButton m_bttnReset;

        /// <summary>
        /// Button Save that add the save for the test configuration
        /// </summary>
        protected XButton m_bttnSave;

        /// <summary>
        /// Report form component
        /// </summary>
        protected PopupReportGeneratorBase m_popupReportGenerator = null;

        /// <summary>
        /// Start/Stop button of the test
        /// </summary>
        protected StartStopButton m_bttnStart;

        // Description du test.
        protected XPanel m_testDescription;

        /// <summary>
        ///  Séparateur vertical entre m_bttnStart et m_bttnHistoryReset.
        /// </summary>
        private Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox m_panelToolsVertical;

        /// <summary>
        /// Button History Reset
        /// </summary>
        protected XButton m_bttnHistoryReset;

        /// <summary>
        /// This container owns the start/stop button passed to it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Étiquette pour C(CycleDiagnostics)
        /// </summary>
        private System.Windows.Forms.Label m_lblC;

        /// <summary>
        ///  Étiquette pour H(History)
        /// </summary>
        private System.Windows.Forms.Label m_lblH;

        /// <summary>
        /// Button Report that add the report for the test
        /// </summary>
        protected XButton m_bttnReport;

        //------------------------------
        // MEMBERS FUNCTIONS
        //------------------------------

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        protected TopFolderTest() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Specify the type of Folder
            this.m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_TEST;
            // The tool panel is brought above the other children so the page folder does not cover
            // it.
            this.m_panelTools.BringToFront();

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.TestFolder");
            // Each test folder carries two help topics, one for the folder and one for its control
            // bar.
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_TEST");

            // Affecter la référence du HelpTopicId du Toolbar
            m_controlBarHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.TestControlBar");
            m_controlBarHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("TEST_CONTROL_BAR");
        }

        /// <summary>
        /// The class constructor.
        /// </summary>
        /// <param name="itabNumber">The instance is associated with nth tab</param>
        public TopFolderTest(int itabNumber) : base() {

            // The tab number is stored before the save key below is built from it, because that
            // key uses it as an index.
            m_topFolderNumber = itabNumber;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Spécifie le type de dossier pour l'ordre d'affichage
            this.m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_TEST;

            // Indiquer le fichier sauvegardes  du folder lors de la fermeture de la session.             
            this.m_Path= string.Format(SuiBase.Instance.XMLApplicationPath + ".TOPFOLDER[{0}]", this.m_topFolderNumber);             

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.TestFolder");
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_TEST");

            // Affecter la référence du HelpTopicId du Toolbar
            m_controlBarHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.TestControlBar");
            // The same help topics are assigned as in the protected constructor, so the two
            // constructors give the same help behaviour.
            m_controlBarHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("TEST_CONTROL_BAR");
        }

        /// <summary>
        /// All the test controls sit on one strip at y = 532, near the bottom of the 786 by 562
        /// folder. The Save button starts disabled. Each SetChildIndex(x, 0) call moves x to the
        /// top of the z-order, so the last one called, m_lblC, ends up on top.
        /// </summary>
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TopFolderTest));
            this.components = new System.ComponentModel.Container();
            this.m_bttnReset = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_bttnSave = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_bttnReport = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_testDescription = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
            this.m_panelToolsVertical = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
            this.m_bttnHistoryReset = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            this.m_bttnStart = new StartStopButton(this.components);
            this.m_lblC = new System.Windows.Forms.Label();
            this.m_lblH = new System.Windows.Forms.Label();
            this.SuspendLayout();
			// 
			// m_pageFolderTab
			// 
			this.m_pageFolderTab.Name = "m_pageFolderTab";
			// 
            // m_bttnReset
            // 
			this.m_bttnReset.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnReset.Image")));
            this.m_bttnReset.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_bttnReset.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_bttnReset.Location = new System.Drawing.Point(313, 532);
			this.m_bttnReset.Name = "m_bttnReset";
			this.m_bttnReset.Size = new System.Drawing.Size(52, 30);
			this.m_bttnReset.TabIndex = 27;
            this.m_bttnReset.Text = "Reset";
            this.m_bttnReset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_bttnReset.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_bttnSave
			// 
			this.m_bttnSave.Enabled = false;
			this.m_bttnSave.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnSave.Image")));
            this.m_bttnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_bttnSave.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 2, 0);
			this.m_bttnSave.Location = new System.Drawing.Point(369, 532);
			this.m_bttnSave.Name = "m_bttnSave";
			this.m_bttnSave.Size = new System.Drawing.Size(52, 30);
			this.m_bttnSave.TabIndex = 28;
			this.m_bttnSave.Text = "Save";
            this.m_bttnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_bttnSave.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_bttnSave.Click += new System.EventHandler(this.m_bttnSave_Click);
			// 
			// m_bttnReport
			// 
			this.m_bttnReport.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnReport.Image")));
            this.m_bttnReport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_bttnReport.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 2, 0);
			this.m_bttnReport.Location = new System.Drawing.Point(425, 532);
			this.m_bttnReport.Name = "m_bttnReport";
			this.m_bttnReport.Size = new System.Drawing.Size(52, 30);
			this.m_bttnReport.TabIndex = 29;
			this.m_bttnReport.Text = "Report";
            this.m_bttnReport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_bttnReport.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_testDescription
			// 
			this.m_testDescription.BackColor = System.Drawing.SystemColors.Control;
			this.m_testDescription.FlatBorderColor = System.Drawing.Color.Gray;
			this.m_testDescription.ForeColor = System.Drawing.Color.SteelBlue;
			this.m_testDescription.Image = null;
            this.m_testDescription.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_testDescription.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_testDescription.Location = new System.Drawing.Point(2, 532);
			this.m_testDescription.Name = "m_testDescription";
			this.m_testDescription.PanelBorder = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_testDescription.Size = new System.Drawing.Size(146, 30);
			this.m_testDescription.TabIndex = 29;
            this.m_testDescription.Text = "io0j-][";
            this.m_testDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_testDescription.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_panelToolsVertical
			// 
			this.m_panelToolsVertical.Location = new System.Drawing.Point(195, 525);
			this.m_panelToolsVertical.Name = "m_panelToolsVertical";
			this.m_panelToolsVertical.Size = new System.Drawing.Size(2, 40);
			this.m_panelToolsVertical.TabIndex = 30;
			this.m_panelToolsVertical.TabStop = false;
			this.m_panelToolsVertical.Visible = false;
			// 
			// m_bttnHistoryReset
			// 
			this.m_bttnHistoryReset.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnHistoryReset.Image")));
            this.m_bttnHistoryReset.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_bttnHistoryReset.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_bttnHistoryReset.Location = new System.Drawing.Point(257, 532);
			this.m_bttnHistoryReset.Name = "m_bttnHistoryReset";
			this.m_bttnHistoryReset.Size = new System.Drawing.Size(52, 30);
			this.m_bttnHistoryReset.TabIndex = 26;
			this.m_bttnHistoryReset.Text = "H. Reset";
            this.m_bttnHistoryReset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_bttnHistoryReset.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_bttnStart
			// 
			this.m_bttnStart.BackColor = System.Drawing.Color.LightGreen;
			this.m_bttnStart.Checked = false;
			this.m_bttnStart.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnStart.Image")));
            this.m_bttnStart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_bttnStart.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 2, 0);
			this.m_bttnStart.Location = new System.Drawing.Point(201, 532);
			this.m_bttnStart.Name = "m_bttnStart";
			this.m_bttnStart.Size = new System.Drawing.Size(52, 30);
			this.m_bttnStart.TabIndex = 25;
            this.m_bttnStart.Text = "Start";
            this.m_bttnStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_bttnStart.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_lblC
			// 
			this.m_lblC.Location = new System.Drawing.Point(179, 532);
			this.m_lblC.Name = "m_lblC";
			this.m_lblC.Size = new System.Drawing.Size(8, 12);
			this.m_lblC.TabIndex = 33;
			this.m_lblC.Text = "C";
            this.m_lblC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_lblH
			// 
			this.m_lblH.Location = new System.Drawing.Point(155, 532);
			this.m_lblH.Name = "m_lblH";
			this.m_lblH.Size = new System.Drawing.Size(8, 12);
			this.m_lblH.TabIndex = 32;
			this.m_lblH.Text = "H";
            this.m_lblH.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.Controls.Add(this.m_lblC);
			this.Controls.Add(this.m_lblH);
			this.Controls.Add(this.m_bttnStart);
			this.Controls.Add(this.m_bttnHistoryReset);
			this.Controls.Add(this.m_testDescription);
			this.Controls.Add(this.m_panelToolsVertical);
			this.Controls.Add(this.m_bttnReset);
			this.Controls.Add(this.m_bttnSave);
			this.Controls.Add(this.m_bttnReport);
            this.Name = "TopFolderTest";
            this.Size = new System.Drawing.Size(786, 562);
			this.Controls.SetChildIndex(this.m_pageFolderTab, 0);

			// 
			// m_bttnReport
			// 
			this.Controls.SetChildIndex(this.m_bttnReport, 0);


			// 
			// m_bttnSave
			// 
			this.Controls.SetChildIndex(this.m_bttnSave, 0);
			// 
			// m_bttnReset
			// 
			this.Controls.SetChildIndex(this.m_bttnReset, 0);

			// 
			// m_panelToolsVertical
			// 
			this.Controls.SetChildIndex(this.m_panelToolsVertical, 0);
			// 
			// m_testDescription
			// 
			this.Controls.SetChildIndex(this.m_testDescription, 0);

			// 
			// m_bttnHistoryReset
			// 
			this.Controls.SetChildIndex(this.m_bttnHistoryReset, 0);
			// 
			// m_bttnStart
			// 
			this.Controls.SetChildIndex(this.m_bttnStart, 0);
			// 
			// m_lblH
			// 
			this.Controls.SetChildIndex(this.m_lblH, 0);

			// 
			// m_lblC
			// 
			this.Controls.SetChildIndex(this.m_lblC, 0);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Check if a test is under running ?
        /// </summary>
        /// <returns>
        /// - True if a test is under running 
        /// - False Otherwise.
        /// </returns>
        public bool IsTestRunning() {
            
            // The result is true whenever a folder manager exists, whatever state the test itself
            // is in.
            bool btestIsRunning = false;

            // For the command checking 
            if (m_hdlFolderManager != null) {
                btestIsRunning = true;
            }
            
            return btestIsRunning;
        }

        /// <summary>
        /// Load a test configuration .
        /// </summary>
        /// <param name="loadFileName">configuration file's name is asked.</param>
        /// <returns>ReturnCode
        /// - 0 = success
        /// </returns>
        public ushort LoadConfiguration(string loadFileName) {

            SuiPersistencyMgr hdlPersistencyMgr = null;

            try 
            {
                // The load state is only ever left as FinishLoading, by the finally block, even
                // when the load throws.
                m_eTestLoadState = LoadTestState.StartLoading;
                hdlPersistencyMgr = SuiBase.Instance.RequestSuiPersistencyMgr();
                // A load is skipped if there is no persistency manager or if the name is empty; it
                // still reports success.
                if(hdlPersistencyMgr!=null && loadFileName!=String.Empty)
                {
                    // The cast assumes the folder manager is a FolderManagerTest and throws
                    // otherwise; the finally block then still resets the state.
                    FolderManagerTest hdlFolderManager = (FolderManagerTest)m_hdlFolderManager;
                    this.m_eTestLoadState = LoadTestState.Running;
                    hdlPersistencyMgr.Load(loadFileName, hdlFolderManager.DataPath, hdlFolderManager.TestNumber);
                }               
            } 
            finally 
            {
                m_eTestLoadState = LoadTestState.FinishLoading;
                // The manager is released in the finally block, whether the load ran or not.
                if (hdlPersistencyMgr != null)
                {
                    SuiBase.Instance.ReleaseSuiPersistencyMgr(hdlPersistencyMgr);
                }
            }
            // The method always returns 0, so a caller cannot tell a skipped load from a completed
            // one.
            return 0;
        }

        /// <summary>
        /// Update the persistency manager of SUIPowerUp
        /// </summary>
        protected override void updatePowerUpPersistency() {
            updateSUIPowerUpPersistencyMgr();
        }

        /// <summary>
        /// Activate the power up load of the test for the power up persistency manager.
        /// </summary>
        /// <param name="bActivate">Flag to activate the power up load</param>
        public void ActivatePowerUpLoad(Boolean bActivate)
        {
            // The state is first reset to FinishLoading, so calling this with false clears any
            // pending power-up load.
            m_eTestLoadState = LoadTestState.FinishLoading;

            if (bActivate)
            {
                this.m_eTestLoadState = LoadTestState.PowerUpLoading; 
            }
        }


        /// <summary>
        /// <para>Standard method for getting a file name in the specified directory and for a specified type</para>
        /// <para>REPORT_FILE_TYPE = 0 or CONFIG_FILE_TYPE = 1</para>
        /// The file name is: 
        /// - the name + the first index for which no file exists
        /// </summary>
        /// <param name="directory">the directory to examine</param>
        /// <param name="fileType">type of the file (FileType.REPORT_FILE_TYPE or FileType.CONFIG_FILE_TYPE)</param>
        /// <param name="fileExtension">extension</param>
        /// <returns>a file name</returns>
        public string GetFileToSaveDefaultName(string directory, int fileType, string fileExtension) {

            Ralsanex.Kernos.Globalization.Translator hdlTranslator = SuiBase.Instance.ProtocolTranslator;
            string file = string.Empty;
            string fileNameToSave;
            int fileIndex = 0;

            if(fileType==(int)FileType.REPORT_FILE_TYPE)
            {
                // The base name is the translated word, so the proposed file name follows the
                // interface language.
                file  = hdlTranslator.GetString("Protocol.Presentation.Report");
            }
            else if(fileType==(int)FileType.CONFIG_FILE_TYPE)
            {
                // A file type that is neither report nor config leaves the base name empty, so the
                // names become just the index, for example "0.cfg".
                file  = hdlTranslator.GetString("Protocol.Common.Configuration");
            }
            
            // Check if the fileName exist, if it is, increment an index until it find an unused name  
            fileNameToSave = String.Format("{0}\\{1}{2}.{3}", directory, file, fileIndex, fileExtension);
            // This probes indexes from 0 upward and stops at the first file that does not exist.
            // For example, with Configuration0 and Configuration1 present, the result is
            // Configuration2.
            while (System.IO.File.Exists(fileNameToSave))
            {
                fileIndex++;
                fileNameToSave = String.Format("{0}\\{1}{2}.{3}", directory, file, fileIndex, fileExtension);
            }

            // Only the base name plus the index is returned; the directory and extension used for
            // the check are dropped.
            return String.Format("{0}{1}", file, fileIndex);
        }


        /// <summary>
        /// Update the SUI Power up persistency manager. 
        /// </summary>
        private void updateSUIPowerUpPersistencyMgr() {
            // Get the hdl on the SUI power up persistency manager. 
            SuiPowerUpPersistencyMgr hdlSUIPowerUpPersistencyMgr = SuiBase.Instance.SuiPowerUpPersistMgr;
            // Tracking is always off for this update.
            bool bIsTrackingRequired = false; // Indicate if the tracking is required.. First pass it to false.

            if (hdlSUIPowerUpPersistencyMgr != null ) {
                // update the data model with all the latest folder, page, and control information.
                hdlSUIPowerUpPersistencyMgr.UpdateDataModel(this, bIsTrackingRequired);
            }
        }


        private void m_bttnSave_Click(object sender, System.EventArgs e)
        {
            SuiBase hdlSui = SuiBase.Instance;
            if(hdlSui!=null)
            {
                Ralsanex.Kernos.Globalization.Translator hdlTranslator = SuiBase.Instance.ProtocolTranslator;
                string fileNameToSave ; //name of the file as it is displayed in the interface save dialog
                // The dialog filter and the default extension come from the translated value,
                // while the default-name check uses the literal "cfg".
                string xmlCfgExtension = hdlTranslator.GetString("Protocol.FileExtension.cfg");
                string fileNameExtension = string.Concat(".", hdlTranslator.GetString("Protocol.FileExtension.cfg"));
 
                fileNameToSave = string.Empty;

                fileNameToSave = GetFileToSaveDefaultName(hdlSui.ConfigurationDataPath, (int)FileType.CONFIG_FILE_TYPE, "cfg");
                m_popupOpenSave = new PopupOpenSave();
                
                m_popupOpenSave.ButtonCancel = hdlTranslator.GetString("Protocol.Presentation.Cancel");
                m_popupOpenSave.ButtonSave   = hdlTranslator.GetString("Protocol.Presentation.Save");
                m_popupOpenSave.Filter=hdlTranslator.GetString("Protocol.Presentation.Message.SaveConfiguration.TestConfiguration")+" (*."
                                                          + xmlCfgExtension+")|*." + xmlCfgExtension + "||";
                m_popupOpenSave.DialogTitleSave=hdlTranslator.GetString("Protocol.Presentation.Message.SaveConfiguration");
                m_popupOpenSave.FolderName=hdlSui.ConfigurationDataPath;
                m_popupOpenSave.FileName=fileNameToSave;
                m_popupOpenSave.DefExt=xmlCfgExtension;
                m_popupOpenSave.EditLabel=hdlTranslator.GetString("Protocol.InputDialog.EditFileName.EnterFileName");
                m_popupOpenSave.InputDialogTitle=hdlTranslator.GetString("Protocol.Presentation.Message.SaveConfiguration");

                // The window handle is narrowed to int, as required by ShowSaveDlg's ref
                // parameter.
                int hwnd = (int)this.Handle;

                bool bRetValue;
                bRetValue = m_popupOpenSave.ShowSaveDlg(ref hwnd);
                if(bRetValue)
                {
                    SuiPersistencyMgr hdlPersistencyMgr = SuiBase.Instance.RequestSuiPersistencyMgr();
                    if(hdlPersistencyMgr != null)
                    {
                        FolderManagerTest hdlFolderManager = (FolderManagerTest)m_hdlFolderManager;
                        fileNameToSave = System.IO.Path.Combine(m_popupOpenSave.FolderName, m_popupOpenSave.FileName);
                        // Each test number maps to one bit of the relation flags; for example,
                        // test 3 gives 1 << 3 = 8.
                        PersistencyCommonDef.TestRelationFlags relationFlags = (PersistencyCommonDef.TestRelationFlags)(1 << hdlFolderManager.TestNumber);
                        hdlPersistencyMgr.SetOutputType(SuiPersistencyMgr.OUTPUT_TYPE.CFG_OUTPUT, relationFlags);
                        // The path is rebuilt from the dialog's folder and file name, so a folder
                        // the user picked in the dialog replaces the default configuration path.
                        try
                        {
                            hdlPersistencyMgr.Save(fileNameToSave, hdlFolderManager.DataPath);
                        }
                        finally
                        {
                            // The manager is released even if Save throws.
                            SuiBase.Instance.ReleaseSuiPersistencyMgr(hdlPersistencyMgr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Descendant pour gérer le changement des pages actives.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TopFolderTest_ActivePagesChanged(object sender, System.EventArgs e)
        {
            // Any change to the active pages adds the newly active pages to this folder.
            AddNewActivePages();
        }
    }
}
