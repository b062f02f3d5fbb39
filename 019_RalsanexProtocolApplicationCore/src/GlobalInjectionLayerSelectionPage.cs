/*
 * Small touch page with a bold label and a drop-down list for choosing a layer, painted over a
 * vertical two-color gradient. Construction builds the designer layout and replaces the label text
 * with the localized resource. The page gives its controls to presenters only as view items: the
 * wrap override creates them through the UI factory and the unwrap override clears them.
 */
namespace Ralsanex.Protocol.Application.Core
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Represents the GlobalInjectionLayerSelectionPage.
    /// </summary>
    public class GlobalInjectionLayerSelectionPage : ApplicationPage, IGlobalInjectionLayerSelectionView
    {
        #region Fields

        private IContainer components = null;
        private XTouchComboBox m_cbLayer;
        private XTransparentLabel m_lblLayer;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="GlobalInjectionLayerSelectionPage"/>.
        /// </summary>
        public GlobalInjectionLayerSelectionPage()
        {
            // InitializeComponent must run first because LoadStrings writes into the label it
            // creates; the localized text then replaces the fixed "Layer" set by the designer.
            InitializeComponent();
            LoadStrings();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// @see ApplicationPage.OnWrapControlsInViewItems(IApplicationUIFactory)
        /// </summary>
        /// <param name="applicationUIFactory">Application UI Factory</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The label becomes a text view item and the combo box a list view item; presenters
            // reach the controls only through these wrappers.
            LayerLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLayer);
            LayerViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbLayer);
        }

        /// <summary>
        /// @see ApplicationPage.OnUnwrapControlsFromViewItems()
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            LayerLabelViewItem = null;
            LayerViewItem = null;
        }

        #endregion Public Methods

        #region Event Handler

        /// <summary>
        /// @see ApplicationPage.OnPaintBackground(PaintEventArgs)
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The gradient runs down the vertical centerline from y=0 to y=Height, so the color
            // changes from top to bottom and is constant across each row. The brush is disposed
            // after each paint.
            using (Brush brushRectangle = new LinearGradientBrush(
                new Point(Width / 2, 0),
                new Point(Width / 2, Height),
                Color.FromArgb(180, 206, 231),
                Color.FromArgb(241, 246, 250)))
            {
                e.Graphics.FillRectangle(brushRectangle, ClientRectangle);
            }
        }

        #endregion Event Handler

        #region Private Methods

        /// <summary>
        /// Load the application strings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblLayer.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Layer;
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// @see IGlobalInjectionLayerSelectionView.LayerLabelViewItem
        /// </summary>
        public ITextViewItem LayerLabelViewItem
        {
            // The setters are private, so only the wrap and unwrap overrides change these items,
            // and both stay null outside that window.
            get; private set;
        }

        /// <summary>
        /// @see IGlobalInjectionLayerSelectionView.LayerViewItem
        /// </summary>
        public IListViewItem LayerViewItem
        {
            get; private set;
        }

        #endregion Public Properties

        #region Component Designer generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so in that case only the base disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_cbLayer = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblLayer = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_cbLayer
            // 
            this.m_cbLayer.AvsRegistrationName = null;
            this.m_cbLayer.DropDownHeight = 320;
            this.m_cbLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLayer.DropDownWidth = 170;
            this.m_cbLayer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbLayer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbLayer.Location = new System.Drawing.Point(153, 6);
            this.m_cbLayer.Name = "m_cbLayer";
            this.m_cbLayer.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.RightStop;
            this.m_cbLayer.ReadOnly = false;
            this.m_cbLayer.Size = new System.Drawing.Size(132, 23);
            this.m_cbLayer.TabIndex = 47;
            // 
            // m_lblLayer
            // 
            this.m_lblLayer.AutoSize = true;
            this.m_lblLayer.AvsRegistrationName = null;
            this.m_lblLayer.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLayer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLayer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLayer.Location = new System.Drawing.Point(6, 10);
            this.m_lblLayer.Name = "m_lblLayer";
            this.m_lblLayer.Size = new System.Drawing.Size(40, 14);
            this.m_lblLayer.TabIndex = 48;
            this.m_lblLayer.Text = "Layer";
            // 
            // GlobalInjectionLayerSelectionPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_cbLayer);
            this.Controls.Add(this.m_lblLayer);
            this.Name = "GlobalInjectionLayerSelectionPage";
            this.Size = new System.Drawing.Size(291, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated Code
    }
}
