namespace Ralsanex.Protocol.Design.Sui
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Controls.Win;

    /// <summary>
    /// The test activation menu.
    /// </summary>
    public class TopFolderTools : TopFolder
    {

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public TopFolderTools() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Specify the type of Folder
            this.m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_TOOL;

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.ToolsFolder");
            // The parameterless constructor sets no save key, so only the tab-number constructor
            // gives this folder a save location.
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_TOOLS");
        }

        /// <summary>
        /// The class constructor.
        /// </summary>
        /// <param name="itabNumber">The instance is associated with nth tab</param>
        public TopFolderTools(int itabNumber) : base(itabNumber)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Specify the type of Folder
            this.m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_TOOL;

            // Specify the file in which to salve the page configuration
            this.m_Path=SuiBase.Instance.XMLApplicationPath + ".TOPFOLDER_TOOLS";             

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.ToolsFolder");
            // Unlike the About folder, this constructor does not display saved pages.
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_TOOLS");
        }

        /// <summary>
        /// The Tools folder adds no controls of its own; only its name is set.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // TopFolderTools
            // 
            this.Name = "TopFolderTools";
        }

    }

}
