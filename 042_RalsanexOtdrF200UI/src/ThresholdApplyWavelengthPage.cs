/*
 * Shows a checkbox list of the wavelengths in a threshold configuration, leaving out the page's
 * own wavelength, so the user can pick other wavelengths for that threshold. Setting either
 * Wavelength or ThresholdConfiguration rebuilds the list, but nothing is built until a
 * configuration is present. The list rows and the private wavelengths list are filled in the same
 * sorted order, and SelectedWavelengths depends on that to map each checked row back to its value.
 * The presenter is fetched from a service-provided factory when the view is created and removed
 * from that factory on disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.ListViewControl;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.Format;

namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    [CLSCompliant(false)]
    public partial class ThresholdApplyWavelengthPage : NavigableZonePage, IThresholdApplyWavelengthView
    {
        #region variables declaration

        private ListViewOwnerDraw listViewWavelengths = new ListViewOwnerDraw();
        /// <summary>
        /// Default only: InitializeDesigner replaces it with the system's vertical scroll bar width
        /// before InitializeControl reads it.
        /// </summary>
        private int scrollBarWidth = 17;
        private Font font = new Font("Tahoma", 9f, FontStyle.Regular);
        private double wavelength;
        /// <summary>
        /// Holds the listed wavelengths in row order, so row i of the list view shows
        /// wavelengths[i].
        /// </summary>
        private List<double> wavelengths = new List<double>();
        private IThresholdApplyWavelengthPresenter presenter;
        private Factory presenterFactory;
        private Label labelMessage = new Label();
        private XButton buttonSelectAll = new XButton();
        private Configuration.Threshold thresholdConfiguration;

        #endregion

        #region constructor and disposal
        /// <summary>
        /// Constructor
        /// </summary>
        public ThresholdApplyWavelengthPage()
        {
            InitializeComponent();
            // InitializeDesigner must run before InitializeControl, because the second column's
            // width is computed from the scrollBarWidth value it sets.
            InitializeDesigner();
            InitializeControl();
        }

        /// <summary>
        /// Initialize controls.
        /// </summary>
        private void InitializeControl()
        {
            this.buttonSelectAll.Text = Properties.Resources.ButtonSelectAll;
            this.buttonSelectAll.Visible = true;
            this.buttonSelectAll.Click += new EventHandler(this.buttonSelectAll_Click);
            this.buttonSelectAll.TabIndex = 1;

            this.listViewWavelengths.FullRowSelect = true;
            this.listViewWavelengths.Font = this.font;
            this.listViewWavelengths.Name = "listViewWavelengths";
            this.listViewWavelengths.TabIndex = 0;
            this.listViewWavelengths.Parent = this;
            this.listViewWavelengths.View = System.Windows.Forms.View.Details;
            this.listViewWavelengths.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewWavelengths.CheckBoxes = true;
            // The narrow first column sits under the checkbox state image, which is 20 pixels
            // wide.
            this.listViewWavelengths.Columns.Add(string.Empty, 27, HorizontalAlignment.Left);
            // Subtracting the scroll bar width keeps both columns inside the 130-pixel list
            // without a horizontal scroll bar; with a 17-pixel bar this column is 82 wide.
            this.listViewWavelengths.Columns.Add(string.Empty, 99 - this.scrollBarWidth, HorizontalAlignment.Left);

            this.labelMessage.Font = font;

            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.listViewWavelengths);
        }

        /// <summary>
        /// Create view handler.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="tag"></param>
        public override void OnCreateView(Ralsanex.Kernos.UI.Framework.ViewID ID, object tag)
        {
            this.presenterFactory = WorkContext.Services.GetService<Factory>(UI.Service.Name.PresenterFactory);
            // The 'as' cast yields null if the factory returns a presenter that does not implement
            // IThresholdApplyWavelengthPresenter.
            this.presenter = this.presenterFactory.GetPresenter(UI.Presenter.Name.ThresholdApplyWavelength,
                                                                WorkContext, this) as IThresholdApplyWavelengthPresenter;
            base.OnCreateView(ID, tag);
        }
        
        /// <summary>
        /// Override resize
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // Worked layout for the default 438x192 size: label 5..53, list from y 55 with height
            // 192-53-7=132 (bottom 187), button at x 140, y 155, so its bottom lines up with the
            // list's bottom.
            this.labelMessage.Bounds = new Rectangle(5, 5, this.Width - 10, 48);

            this.listViewWavelengths.Bounds = new Rectangle(5, this.labelMessage.Bounds.Bottom + 2, 130, 
                                                        this.Height - this.labelMessage.Bounds.Bottom - 7);
            
            this.buttonSelectAll.Bounds = new Rectangle(this.listViewWavelengths.Right + 5, 
                this.listViewWavelengths.Bottom - 32, 110, 32);
            base.OnResize(e);
        }
        #endregion

        #region properties, update data after view is shown
        /// <summary>
        /// Presenter
        /// </summary>
        public IThresholdApplyWavelengthPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
            set
            {
                this.presenter = value;
            }
        }

        /// <summary>
        /// Wavelength
        /// </summary>
        public double Wavelength
        {
            get
            {
                return wavelength;
            }
            set
            {
                wavelength = value;
                // Only stores the value if no configuration is set yet; the list is built once
                // ThresholdConfiguration arrives.
                RefreshConfiguration();
            }
        }

        /// <summary>
        /// Threshold configuration
        /// </summary>
        public Configuration.Threshold ThresholdConfiguration
        {
            get
            {
                return thresholdConfiguration;
            }
            set
            {
                thresholdConfiguration = value;
                RefreshConfiguration();
            }
        }

        /// <summary>
        /// Get all wavelengths selected.
        /// </summary>
        public List<double> SelectedWavelengths
        {
            get
            {
                // Capacity is the row count, the most that can be checked.
                List<double> list = new List<double>(this.listViewWavelengths.Items.Count);
                foreach (ListViewItem item in this.listViewWavelengths.Items)
                {
                    if (item.Checked)
                        list.Add(this.wavelengths[item.Index]);
                }

                return list;
            }

        }

        /// <summary>
        /// Show view.
        /// </summary>
        /// <param name="displayInfo"></param>
        public override void ShowView(Ralsanex.Kernos.UI.Framework.IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);
            
            if (this.listViewWavelengths.Items.Count == 0)
                return;

            // Keeps a row highlighted when the page is shown without overriding a selection the
            // user already made.
            if (this.listViewWavelengths.SelectedIndices.Count == 0)
            {
                this.listViewWavelengths.Items[0].Selected = true;
                this.listViewWavelengths.Items[0].Focused = true;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Refresh configuration.
        /// </summary>
        private void RefreshConfiguration()
        {
            // With no configuration, the previous label text and rows are left unchanged.
            if (this.thresholdConfiguration == null)
                return;

            this.labelMessage.Text = string.Format(Properties.Resources.MessageApplyToOtherWavelength,
                                                OtdrFormatter.FormatWavelength(this.wavelength, true));
                                                                

            this.wavelengths.Clear();

            // BeginUpdate/EndUpdate sit in try/finally so drawing resumes even if building the
            // rows throws.
            try
            {
                this.listViewWavelengths.BeginUpdate();

                this.listViewWavelengths.Items.Clear();

                foreach (Ralsanex.Otdr.Threshold.BasicThreshold threshold in this.thresholdConfiguration.BasicThresholds)
                {
                    // The tolerance check skips the page's own wavelength despite floating-point
                    // noise; any other wavelength appearing in several thresholds is added once
                    // per threshold.
                    if (Math.Abs(threshold.Wavelength - this.wavelength) < 1e-13)
                        continue;

                    this.wavelengths.Add(threshold.Wavelength);
                }

                // Sorting before rows are created makes the display order and the index mapping in
                // SelectedWavelengths the same ascending order.
                this.wavelengths.Sort();

                // One unchecked template item is refilled on each pass and cloned, so every row is
                // a separate item and starts unchecked.
                ListViewItem lvItem = new ListViewItem();
                lvItem.Checked = false;

                foreach (double wavelength in this.wavelengths)
                {
                    double value = (double)wavelength;
                    lvItem.SubItems.Clear();

                    lvItem.SubItems.Add(OtdrFormatter.FormatWavelength(value, true));

                    this.listViewWavelengths.Items.Add(lvItem.Clone() as ListViewItem);
                }

                SetListItemFont();

                // Items were just cleared, so this normally selects the first row whenever the
                // list is not empty.
                if (this.listViewWavelengths.Items.Count > 0 && this.listViewWavelengths.SelectedIndices.Count == 0)
                {
                    this.listViewWavelengths.Items[0].Selected = true;
                    this.listViewWavelengths.Items[0].Focused = true;
                }
            }
            finally
            {
                this.listViewWavelengths.EndUpdate();
            }

        }
        #endregion

        #region Event handler
        /// <summary>
        /// Select all button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.listViewWavelengths.BeginUpdate();
                // Checks every row; there is no matching action here to clear them.
                foreach (ListViewItem item in this.listViewWavelengths.Items)
                {
                    item.Checked = true;
                }
            }
            finally
            {
                this.listViewWavelengths.EndUpdate();
            }
        }
        #endregion

        #region Override methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // presenterFactory is set only in OnCreateView, so a page that never created its
                // view has nothing to remove.
                if (this.presenterFactory != null)
                {
                    this.presenterFactory.Remove(UI.Presenter.Name.ThresholdApplyWavelength);
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region new methods
        /// <summary>
        /// Initialize designer attributes.
        /// </summary>
        private void InitializeDesigner()
        {
            this.scrollBarWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

            // With CheckBoxes on, a ListView draws state image 0 for unchecked and image 1 for
            // checked, so the order of these two Add calls matters.
            this.listViewWavelengths.StateImageList = new ImageList();
            this.listViewWavelengths.StateImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.listViewWavelengths.StateImageList.ImageSize = new Size(20, 24);
            this.listViewWavelengths.StateImageList.Images.Add(UI.Properties.Resources.CheckboxUnchecked);
            this.listViewWavelengths.StateImageList.Images.Add(UI.Properties.Resources.CheckboxChecked);
            this.listViewWavelengths.HideSelection = false;
            // Single selection only affects highlighting; any number of rows can still be checked.
            this.listViewWavelengths.MultiSelect = false;
        }

        private void SetListItemFont()
        {
            foreach (ListViewItem item in this.listViewWavelengths.Items)
            {
                item.Font = this.font;
                // Makes subitems take the item's font, so the wavelength text uses the 9-point
                // font too.
                item.UseItemStyleForSubItems = true;
            }
        }
        #endregion
        
    }
}
