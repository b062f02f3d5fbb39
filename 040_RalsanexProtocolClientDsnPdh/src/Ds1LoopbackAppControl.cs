using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// An control to show DS1 Loopback page.
    /// </summary>
    public partial class Ds1LoopbackAppControl : ApplicationControl, IDs1LoopbackAppControlView
    {
        #region ctor
        
        /// <summary>
        /// This constructor is here only for Windows Form Designer.
        /// </summary>
        public Ds1LoopbackAppControl()
        {
            // InitializeComponent must run first so the buttons exist before LoadStrings
            // overwrites their designer placeholder captions.
            InitializeComponent();

            // localized all strings
            LoadStrings();
        }
        
        #endregion ctor
        #region IDs1LoopbackAppControlView
        
        /// <summary>
        /// Handles connection to IDs1LoopbackAppControlView.
        /// </summary>
        /// <param name="factory">A factory to generate XViewItem to wrap controls.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Each wrapped control is exposed through the view interface; the presenter reaches
            // the controls only through these items, so every property set here must be cleared
            // again on unwrap.
            LoopbackConfigLabel     = factory.CreateTextViewItem(m_gbxDs1Loopback);
            SendLoopUp              = factory.CreateXButtonButtonViewItem(m_btnLoopUp);
            SendLoopDown            = factory.CreateXButtonButtonViewItem(m_btnLoopDown);
            ModifyLoopcodes         = factory.CreateXButtonButtonViewItem(m_btnModifyLoopcodes);
            LoopUpCode              = factory.CreateTextViewItem(m_txtLoopUp);
            LoopDownCode            = factory.CreateTextViewItem(m_txtLoopDown);
            LoopbackType            = factory.CreateXComboBoxListViewItem(m_cbxLoopbackType);
        }

        /// <summary>
        /// Handles being disconnected from IDs1LoopbackAppControlView.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Nulling the items after unwrap makes any late use by a presenter fail at once
            // instead of driving a disconnected control.
            LoopbackConfigLabel     = null;
            SendLoopUp              = null;
            SendLoopDown            = null;
            ModifyLoopcodes         = null;
            LoopUpCode              = null;
            LoopDownCode            = null;
            LoopbackType            = null;
        }

        /// <summary>
        /// Gets the Loopback Config Label.
        /// </summary>
        public ITextViewItem LoopbackConfigLabel { get; private set; }

        /// <summary>
        /// Gets the SendLoopUp.
        /// </summary>
        public IButtonViewItem SendLoopUp { get; private set; }

        /// <summary>
        /// Gets the SendLoopDown.
        /// </summary>
        public IButtonViewItem SendLoopDown { get; private set; }

        /// <summary>
        /// Gets the ModifyLoopcodes.
        /// </summary>
        public IButtonViewItem ModifyLoopcodes { get; private set; }

        /// <summary>
        /// Gets the LoopUpCode.
        /// </summary>
        public ITextViewItem LoopUpCode { get; private set; }

        /// <summary>
        /// Gets the LoopDownCode.
        /// </summary>
        public ITextViewItem LoopDownCode { get; private set; }

        /// <summary>
        /// Gets the LoopbackType.
        /// </summary>
        public IListViewItem LoopbackType { get; private set; }

        /// <summary>
        /// Only the three button captions are localized here; the group box caption is set by the
        /// presenter because it needs a DS1 name from the model provider.
        /// </summary>
        private void LoadStrings()
        {
            m_btnLoopDown.Text = LanguageResources.Ds1LoopDownCaption;
            m_btnLoopUp.Text = LanguageResources.Ds1LoopUpCaption;
            m_btnModifyLoopcodes.Text = LanguageResources.Ds1ModifyLoopCodes;
        }

        #endregion
    }
}
