namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Framework.Properties;
    using Ralsanex.Protocol.Application.UI;

    public partial class SaveAndLoadConfigurationPage : ApplicationPage, ISaveAndLoadConfigurationView
    {
        /// <summary>
        /// Page view for saving, loading and restoring the instrument setup. The view only exposes
        /// view items; what each control does is decided by whoever holds the
        /// ISaveAndLoadConfigurationView.
        /// </summary>
        public SaveAndLoadConfigurationPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and buttons and fills them
            // with bracketed placeholder text that this call replaces.
            LoadStrings();
        }

        /// <summary>
        /// Each view item wraps one designer control. The properties stay null until this runs, so
        /// callers must not use them before the page is wrapped.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            FileNameTextViewItem = applicationUIFactory.CreateXTextViewItem(m_tbFileName);
            SaveButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnSave);
            LoadButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnLoad);
            // The file list is exposed as a table even though it has a single column.
            FileListViewItem = applicationUIFactory.CreateTableViewItem(m_lstFiles);
            // The combo box is a drop-down list, so the media can only be picked from its items,
            // never typed.
            MediaSelectorListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbMediaSelector);
            RestoreFactoryDefaultCheckBoxViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkRestoreDefaultConfiguration);
            RestoreFactoryDefaultButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRestoreDefaultConfiguration);
        }


        /// <summary>
        /// Clears every view item set when wrapping, so a view item added there must also be
        /// cleared here. Afterwards all the view item properties read null again.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            FileNameTextViewItem = null;
            SaveButtonViewItem = null;
            LoadButtonViewItem = null;
            FileListViewItem = null;
            MediaSelectorListViewItem = null;
            RestoreFactoryDefaultCheckBoxViewItem = null;
            RestoreFactoryDefaultButtonViewItem = null;
        }

        /// <summary>
        /// Takes the captions from LanguageResources, so the text follows the current language
        /// rather than the designer text.
        /// </summary>
        private void LoadStrings()
        {
            m_lblFileName.Text = LanguageResources.FileName;
            m_lblMediaSelector.Text = LanguageResources.Media;
            m_btnSave.Text = LanguageResources.SaveConfig;
            m_btnLoad.Text = LanguageResources.LoadConfig;

            m_gbFactoryDefault.Text = LanguageResources.FactoryDefault;
            m_chkRestoreDefaultConfiguration.Text = LanguageResources.RestoreDefaultAtStartup;
            m_btnRestoreDefaultConfiguration.Text = LanguageResources.RestoreDefault;
        }

        #region ISaveAndLoadConfigurationView Members

        /// <summary>
        /// Gets the TextViewItem for the filename text box.
        /// </summary>
        /// <value>The file name text view item.</value>
        public ITextViewItem FileNameTextViewItem { get; private set; }

        /// <summary>
        /// Gets the ButtonViewItem for the save button.
        /// </summary>
        /// <value>The save button view item.</value>
        public IButtonViewItem SaveButtonViewItem { get; private set; }

        /// <summary>
        /// Gets the ButtonViewItem for the load button.
        /// </summary>
        /// <value>The load button view item.</value>
        public IButtonViewItem LoadButtonViewItem { get; private set; }

        /// <summary>
        /// Gets the TableViewItem for the file table.
        /// </summary>
        /// <value>The file table view item.</value>
        public ITableViewItem FileListViewItem { get; private set; }

        /// <summary>
        /// Gets the ListViewItem for the media selector combobox.
        /// </summary>
        /// <value>The media selector list view item.</value>
        public IListViewItem MediaSelectorListViewItem { get; private set; }

        /// <summary>
        /// Gets the BooleanViewItem for the restore factory default check box.
        /// </summary>
        /// <value>The restore factory default check box view item.</value>
        public IBooleanViewItem RestoreFactoryDefaultCheckBoxViewItem { get; private set; }

        /// <summary>
        /// Gets the ButtonViewItem for the restore factory default button.
        /// </summary>
        /// <value>The restore factory default button view item.</value>
        public IButtonViewItem RestoreFactoryDefaultButtonViewItem { get; private set; }

        #endregion
    }
}
