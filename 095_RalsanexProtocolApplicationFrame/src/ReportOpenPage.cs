/*
 * A page control that holds a media selector, a file list and an open button, and hands them to a
 * presenter as view items. The constructor runs the designer setup, then adds the File and Format
 * columns, then applies the localized texts. The three view item properties are set only when
 * controls are wrapped and are cleared on unwrap, so they are null before wrapping and after
 * unwrapping.
 */
namespace Ralsanex.Protocol.Application.Framework {
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.Framework.Properties;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;

    public partial class ReportOpenPage : ApplicationPage, IReportOpenView {
        public ReportOpenPage() {
            InitializeComponent();
            // Must follow InitializeComponent, because it uses m_lstFiles and m_scrollerControl,
            // which are created there.
            InitializeListViewColumns();
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory) {
            OpenButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnOpen);
            MediaSelectorListViewItem = factory.CreateXComboBoxListViewItem(m_cbMediaSelector);
            FileListViewItem = factory.CreateTableViewItem(m_lstFiles);
        }

        protected override void OnUnwrapControlsFromViewItems() {
            OpenButtonViewItem = null;
            MediaSelectorListViewItem = null;
            FileListViewItem = null;
        }

        private void LoadStrings() {
            m_lblMediaSelector.Text = Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.Media;
            m_btnOpen.Text = Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.Open;
        }

        private void InitializeListViewColumns()
        {
            XColumnHeader colHeaderFile = new XColumnHeader(Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.File) { Width = 455 };
            XColumnHeader colHeaderFormat = new XColumnHeader(Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.Format) { Width = 100 };

            m_lstFiles.Columns.Add(colHeaderFile);
            m_lstFiles.Columns.Add(colHeaderFormat);

            // Overrides the designer's Selectable = false so that rows can be picked; the
            // presenter reads the selected index to find the file to open.
            m_lstFiles.Selectable = true;
            m_lstFiles.ScrollerControl = m_scrollerControl;
            // Fonts are set by index, so this relies on File being column 0 and Format being
            // column 1, as added just above.
            m_lstFiles.Columns[0].Font = new Font("Tahoma", 9f);
            m_lstFiles.Columns[1].Font = new Font("Tahoma", 9f);
        }

        public IButtonViewItem OpenButtonViewItem { get; private set; }
        public IListViewItem MediaSelectorListViewItem { get; private set; }
        public ITableViewItem FileListViewItem { get; private set; }
    }
}
