/* EpmsLayerButtonAppControl.cs */

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Lookup;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Resources;
    using Ralsanex.Kernos.Framework.Core;


    /// <summary>
    /// EpmsLayerButtonAppControl
    /// </summary>
    public partial class EpmsLayerButtonAppControl : ApplicationControl
                                                        , IEpmsLayerButtonView
    {
        /// <summary>     Construct the EpmsLayerButtonAppControl type.   </summary>
        public EpmsLayerButtonAppControl()
        {
            InitializeComponent();
            // The button grows with its font past the size the hosting strip gives: the control grows to it.
            AutoSize = true;

            // Allows a transparent BackColor on this control so that the designer's
            // Color.Transparent background is accepted.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Overrides
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The view items wrap the designer controls. They are only non-null between
            // OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems.
            LayerSelectionButtonViewItem = applicationUIFactory.CreateHeaderPushdownBooleanViewItem(m_btnLayer);
            Standard1ViewItem = applicationUIFactory.CreateTextViewItem(m_lblFirstStandard);
            Standard2ViewItem = applicationUIFactory.CreateTextViewItem(m_lblSecondStandard);
            LayerNameViewItem = applicationUIFactory.CreateTextViewItem(m_lblLayerName);
            WarningStandard1IconViewItem = applicationUIFactory.CreateControlViewItem(m_pbStandard1Warning);
            WarningStandard2IconViewItem = applicationUIFactory.CreateControlViewItem(m_pbStandard2Warning);
        }

        /// <summary>
        /// Clears every wrapper so that no view item outlives the wrap phase. Any new view item
        /// added above must also be cleared here.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LayerSelectionButtonViewItem = null;
            Standard1ViewItem = null;
            Standard2ViewItem = null;
            LayerNameViewItem = null;
            WarningStandard1IconViewItem = null;
            WarningStandard2IconViewItem = null;
        }
        #endregion

        #region IView Members
        public ICheckableControl CheckableControl
        {
            get
            {
                return m_btnLayer;
            }
        }
        #endregion

        #region IEpmsLayerButtonView Members

        /// <summary>
        /// Get the BooleanViewItem for the button.
        /// </summary>
        public IBooleanViewItem LayerSelectionButtonViewItem { get; private set; }

        /// <summary>
        /// Get the ITextViewItem for the First Standard label.
        /// </summary>
        public ITextViewItem Standard1ViewItem { get; private set; }

        /// <summary>
        /// Get the ITextViewItem for the Second Standard label.
        /// </summary>
        public ITextViewItem Standard2ViewItem { get; private set; }

        /// <summary>
        /// Get the ITextViewItem for the Layer Name label.
        /// </summary>
        public ITextViewItem LayerNameViewItem { get; private set; }

        /// <summary>
        /// Get the IViewItem for the warning Standard1.
        /// </summary>
        public IViewItem WarningStandard1IconViewItem { get; private set; }

        /// <summary>
        /// Get the IViewItem for the warning Standard2.
        /// </summary>
        public IViewItem WarningStandard2IconViewItem { get; private set; }

        private EpmsLayerButtonMode m_mode = EpmsLayerButtonMode.TwoStandardButton;

        public EpmsLayerButtonMode Mode
        {
            set
            {
                // Setting the same mode again returns early. Because m_mode starts as
                // TwoStandardButton, assigning TwoStandardButton first never runs the layout code
                // and keeps the designer layout.
                if (m_mode == value) return;

                m_mode = value;
                if (m_mode == EpmsLayerButtonMode.OneStandardButton)
                {
                    m_lblSecondStandard.Visible = false;

                    // With one standard, the first label grows from 16 to 37 px in height to fill
                    // the space freed by the hidden second label. Its warning icon moves down to y
                    // 43, level with where the second icon sits at y 45.
                    m_lblFirstStandard.Size = new Size(95, 37);
                    m_pbStandard1Warning.Location = new System.Drawing.Point(95, 43);
                }
                else
                {
                    m_lblSecondStandard.Visible = true;

                    // These values restore the two-standard layout with a 16 px label. The icon
                    // goes back to the designer's initial y 25, so switching modes returns to the
                    // designer layout.
                    m_lblFirstStandard.Size = new Size(95, 16);
                    m_pbStandard1Warning.Location = new System.Drawing.Point(95, 25);
                }
            }
        }

        #endregion

        #region Implements IEpmsLayerButtonView members
        /// <summary>
        /// The explicit interface implementation forwards to Control.Visible, so the presenter can
        /// show or hide the whole button through the view interface.
        /// </summary>
        bool IEpmsLayerButtonView.Visible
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
        #endregion

    }

    /// <summary>
    /// This is an immutable holder for the single standard that decides which statistic sections
    /// are laid out.
    /// </summary>
    public class EpmsLayoutParam : IEpmsLayoutParam
    {
        #region lifecycle
        public EpmsLayoutParam(EpmsStandard supportedStandard)
        {
            Standard = supportedStandard;
        }
        #endregion

        #region IEpmsLayoutParam Members
        public EpmsStandard Standard
        {
            get;
            private set;
        }
        #endregion
    }
}
