/*
 * Provides a small-font dialog for switching laser lanes on and off. The ten lane check boxes and
 * the two "all" check boxes are exposed to callers only as IBooleanViewItem wrappers. These
 * wrappers are built when the base class calls OnWrapControlsInViewItems and cleared in
 * OnUnwrapControlsFromViewItems. SetMultiLaneLaserLanesNumberToDisplay switches between a 4-lane
 * and a 10-lane layout by hiding or showing the panel that holds lanes 4 to 9. The form is then
 * locked to a fixed size for that layout.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

#endregion

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Form used to modify the state of one or more laser lanes.
    /// </summary>
    public class MultiLaneLaserOnOffFormSmallFont : ApplicationForm, IMultiLaneLaserOnOffView
    {
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblOpticalLane;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblAll;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane5;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane6;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane7;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane0;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane1;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane2;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane3;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane5;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane4;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane1;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane0;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane7;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane6;
        /// <summary>
        /// Check box captioned "On" in the row labelled by m_lblAll; it is wrapped as All, not as
        /// AllLanes.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLaneAll;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLaser;
        /// <summary>
        /// Separate check box captioned "All Lanes" to the right of the All row; it is wrapped as
        /// AllLanes.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbAllLanes;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane9;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_ckbLane8;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane9;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane8;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLane2;
        /// <summary>
        /// Holds the labels and check boxes for lanes 4 to 9, at (22, 181) and 103 by 180 in size,
        /// so hiding it hides all six lanes at once.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XPanel m_plLanesFrom4to9;
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Gets the list of <see cref="IBooleanViewItem"/> s for the laser lane check boxes.
        /// </summary>
        /// <value>The list of <see cref="IBooleanViewItem"/> s for the laser lane check boxes.</value>
        public IList<IBooleanViewItem> LaserLane { get; private set; }

        /// <summary>
        /// Gets the <see cref="IBooleanViewItem"/> for the "All" check box.
        /// </summary>
        /// <value>The <see cref="IBooleanViewItem"/> for the "All" check box.</value>
        public IBooleanViewItem All { get; private set; }

        /// <summary>
        /// Gets the <see cref="IBooleanViewItem"/> for the "All lanes" check box.
        /// </summary>
        /// <value>The <see cref="IBooleanViewItem"/> for the "All lanes" check box.</value>
        public IBooleanViewItem AllLanes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiLaneLaserOnOffFormSmallFont"/> class.
        /// </summary>
        public MultiLaneLaserOnOffFormSmallFont()
        {
            // Must run before LoadStrings, which writes into the labels and the button created
            // here.
            InitializeComponent();
            LoadStrings();
        }

        #region Base class overrides

        /// <summary>
        /// The order of the adds fixes the list index, so LaserLane[n] wraps m_ckbLaneN for n from
        /// 0 to 9, even though the fields are declared in a different order.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LaserLane = new List<IBooleanViewItem>();

            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane0));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane1));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane2));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane3));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane4));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane5));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane6));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane7));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane8));
            LaserLane.Add(applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLane9));
            All = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbLaneAll);
            AllLanes = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_ckbAllLanes);
        }

        /// <summary>
        /// Each entry is set to null rather than removed, so LaserLane keeps its ten slots after
        /// unwrapping.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            for (int index = 0; index < 10; index++)
            {
                LaserLane[index] = null;
            }

            All = null;
            AllLanes = null;
        }

        #endregion

        /// <summary>
        /// Sets the MultiLane Laser lanes number to display.
        /// </summary>
        /// <param name="numberOflanes">The number of lanes.</param>
        public void SetMultiLaneLaserLanesNumberToDisplay(int numberOflanes)
        {
            // Only 4 and 10 are accepted; any other count, for example 8, goes to the default
            // branch.
            switch (numberOflanes)
            {
                case 4:
                    // With the panel hidden, only lanes 0 to 3 and the two "all" check boxes
                    // remain visible.
                    m_plLanesFrom4to9.Visible = false;
                    // The button moves up to y = 181, the panel's top edge, so it takes the space
                    // the hidden panel leaves.
                    m_btnClose.SetBounds(142, 181, 75, 33);
                    // Setting MaximumSize and MinimumSize to the same value fixes the form at 235
                    // by 258 so it cannot be resized.
                    this.MaximumSize = new System.Drawing.Size(235, 258);
                    this.MinimumSize = new System.Drawing.Size(235, 258);
                    break;
                case 10:
                    m_plLanesFrom4to9.Visible = true;
                    // These bounds match the button's designer location, so switching from 4 lanes
                    // back to 10 restores the original position.
                    m_btnClose.SetBounds(132, 346, 75, 33);
                    // The larger fixed size leaves room for the panel, which spans y = 181 to 361,
                    // and the button below it.
                    this.MaximumSize = new System.Drawing.Size(226, 420);
                    this.MinimumSize = new System.Drawing.Size(226, 420);
                    break;
                default:
                    // For an invalid count the method passes an ArgumentException to Guard.Throw,
                    // and the layout is left unchanged.
                    Guard.Throw(new ArgumentException("Invalid number of lanes provided!"));
                    break;
            }
        }

        /// <summary>
        /// Loads the strings from the resources.
        /// </summary>
        private void LoadStrings()
        {
            // This replaces the designer texts with resource strings for the labels and the Close
            // button. The check box captions keep their designer text ("On", "All Lanes").
            m_lblOpticalLane.Text = Properties.LanguageResources.OpticalLane;
            m_lblLaser.Text = Properties.LanguageResources.Laser;
            m_lblLane0.Text = Properties.LanguageResources.Lane0;
            m_lblLane1.Text = Properties.LanguageResources.Lane1;
            m_lblLane2.Text = Properties.LanguageResources.Lane2;
            m_lblLane3.Text = Properties.LanguageResources.Lane3;
            m_lblLane4.Text = Properties.LanguageResources.Lane4;
            m_lblLane5.Text = Properties.LanguageResources.Lane5;
            m_lblLane6.Text = Properties.LanguageResources.Lane6;
            m_lblLane7.Text = Properties.LanguageResources.Lane7;
            m_lblLane8.Text = Properties.LanguageResources.Lane8;
            m_lblLane9.Text = Properties.LanguageResources.Lane9;
            m_lblAll.Text = Properties.LanguageResources.All;
            m_btnClose.Text = Properties.LanguageResources.Close;
        }

        /// <summary>
        /// This handler is attached to the button's Click event in InitializeComponent.
        /// </summary>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when the method is
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblOpticalLane = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAll = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane0 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbLane2 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane3 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane5 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane4 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane1 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane0 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane7 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane6 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLaneAll = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLaser = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_ckbAllLanes = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_ckbLane9 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_ckbLane8 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblLane9 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLane8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_plLanesFrom4to9 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_plLanesFrom4to9.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblOpticalLane
            // 
            this.m_lblOpticalLane.AvsRegistrationName = null;
            this.m_lblOpticalLane.BackColor = System.Drawing.Color.Transparent;
            this.m_lblOpticalLane.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblOpticalLane.Location = new System.Drawing.Point(2, 8);
            this.m_lblOpticalLane.Name = "m_lblOpticalLane";
            this.m_lblOpticalLane.Size = new System.Drawing.Size(69, 18);
            this.m_lblOpticalLane.TabIndex = 0;
            this.m_lblOpticalLane.Text = "Optical Lane";
            // 
            // m_lblAll
            // 
            this.m_lblAll.AvsRegistrationName = null;
            this.m_lblAll.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAll.Location = new System.Drawing.Point(21, 39);
            this.m_lblAll.Name = "m_lblAll";
            this.m_lblAll.Size = new System.Drawing.Size(25, 19);
            this.m_lblAll.TabIndex = 1;
            this.m_lblAll.Text = "All";
            // 
            // m_lblLane2
            // 
            this.m_lblLane2.AvsRegistrationName = null;
            this.m_lblLane2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane2.Location = new System.Drawing.Point(23, 128);
            this.m_lblLane2.Name = "m_lblLane2";
            this.m_lblLane2.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane2.TabIndex = 2;
            this.m_lblLane2.Text = "2";
            // 
            // m_lblLane3
            // 
            this.m_lblLane3.AvsRegistrationName = null;
            this.m_lblLane3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane3.Location = new System.Drawing.Point(23, 158);
            this.m_lblLane3.Name = "m_lblLane3";
            this.m_lblLane3.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane3.TabIndex = 3;
            this.m_lblLane3.Text = "3";
            // 
            // m_lblLane4
            // 
            this.m_lblLane4.AvsRegistrationName = null;
            this.m_lblLane4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane4.Location = new System.Drawing.Point(1, 8);
            this.m_lblLane4.Name = "m_lblLane4";
            this.m_lblLane4.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane4.TabIndex = 4;
            this.m_lblLane4.Text = "4";
            // 
            // m_lblLane5
            // 
            this.m_lblLane5.AvsRegistrationName = null;
            this.m_lblLane5.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane5.Location = new System.Drawing.Point(1, 38);
            this.m_lblLane5.Name = "m_lblLane5";
            this.m_lblLane5.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane5.TabIndex = 5;
            this.m_lblLane5.Text = "5";
            // 
            // m_lblLane6
            // 
            this.m_lblLane6.AvsRegistrationName = null;
            this.m_lblLane6.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane6.Location = new System.Drawing.Point(1, 68);
            this.m_lblLane6.Name = "m_lblLane6";
            this.m_lblLane6.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane6.TabIndex = 6;
            this.m_lblLane6.Text = "6";
            // 
            // m_lblLane7
            // 
            this.m_lblLane7.AvsRegistrationName = null;
            this.m_lblLane7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane7.Location = new System.Drawing.Point(1, 98);
            this.m_lblLane7.Name = "m_lblLane7";
            this.m_lblLane7.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane7.TabIndex = 7;
            this.m_lblLane7.Text = "7";
            // 
            // m_lblLane0
            // 
            this.m_lblLane0.AvsRegistrationName = null;
            this.m_lblLane0.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane0.Location = new System.Drawing.Point(23, 68);
            this.m_lblLane0.Name = "m_lblLane0";
            this.m_lblLane0.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane0.TabIndex = 8;
            this.m_lblLane0.Text = "0";
            // 
            // m_lblLane1
            // 
            this.m_lblLane1.AvsRegistrationName = null;
            this.m_lblLane1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane1.Location = new System.Drawing.Point(23, 98);
            this.m_lblLane1.Name = "m_lblLane1";
            this.m_lblLane1.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane1.TabIndex = 9;
            this.m_lblLane1.Text = "1";
            // 
            // m_ckbLane2
            // 
            this.m_ckbLane2.AvsRegistrationName = null;
            this.m_ckbLane2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane2.Location = new System.Drawing.Point(76, 123);
            this.m_ckbLane2.Name = "m_ckbLane2";
            this.m_ckbLane2.PaintSelection = false;
            this.m_ckbLane2.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane2.TabIndex = 10;
            this.m_ckbLane2.Text = "On";
            this.m_ckbLane2.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane3
            // 
            this.m_ckbLane3.AvsRegistrationName = null;
            this.m_ckbLane3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane3.Location = new System.Drawing.Point(76, 153);
            this.m_ckbLane3.Name = "m_ckbLane3";
            this.m_ckbLane3.PaintSelection = false;
            this.m_ckbLane3.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane3.TabIndex = 11;
            this.m_ckbLane3.Text = "On";
            this.m_ckbLane3.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane5
            // 
            this.m_ckbLane5.AvsRegistrationName = null;
            this.m_ckbLane5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane5.Location = new System.Drawing.Point(54, 33);
            this.m_ckbLane5.Name = "m_ckbLane5";
            this.m_ckbLane5.PaintSelection = false;
            this.m_ckbLane5.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane5.TabIndex = 13;
            this.m_ckbLane5.Text = "On";
            this.m_ckbLane5.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane4
            // 
            this.m_ckbLane4.AvsRegistrationName = null;
            this.m_ckbLane4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane4.Location = new System.Drawing.Point(54, 3);
            this.m_ckbLane4.Name = "m_ckbLane4";
            this.m_ckbLane4.PaintSelection = false;
            this.m_ckbLane4.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane4.TabIndex = 12;
            this.m_ckbLane4.Text = "On";
            this.m_ckbLane4.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane1
            // 
            this.m_ckbLane1.AvsRegistrationName = null;
            this.m_ckbLane1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane1.Location = new System.Drawing.Point(76, 93);
            this.m_ckbLane1.Name = "m_ckbLane1";
            this.m_ckbLane1.PaintSelection = false;
            this.m_ckbLane1.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane1.TabIndex = 17;
            this.m_ckbLane1.Text = "On";
            this.m_ckbLane1.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane0
            // 
            this.m_ckbLane0.AvsRegistrationName = null;
            this.m_ckbLane0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane0.Location = new System.Drawing.Point(76, 63);
            this.m_ckbLane0.Name = "m_ckbLane0";
            this.m_ckbLane0.PaintSelection = false;
            this.m_ckbLane0.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane0.TabIndex = 16;
            this.m_ckbLane0.Text = "On";
            this.m_ckbLane0.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane7
            // 
            this.m_ckbLane7.AvsRegistrationName = null;
            this.m_ckbLane7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane7.Location = new System.Drawing.Point(54, 93);
            this.m_ckbLane7.Name = "m_ckbLane7";
            this.m_ckbLane7.PaintSelection = false;
            this.m_ckbLane7.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane7.TabIndex = 15;
            this.m_ckbLane7.Text = "On";
            this.m_ckbLane7.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane6
            // 
            this.m_ckbLane6.AvsRegistrationName = null;
            this.m_ckbLane6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane6.Location = new System.Drawing.Point(54, 63);
            this.m_ckbLane6.Name = "m_ckbLane6";
            this.m_ckbLane6.PaintSelection = false;
            this.m_ckbLane6.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane6.TabIndex = 14;
            this.m_ckbLane6.Text = "On";
            this.m_ckbLane6.UseVisualStyleBackColor = false;
            // 
            // m_ckbLaneAll
            // 
            this.m_ckbLaneAll.AvsRegistrationName = null;
            this.m_ckbLaneAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLaneAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLaneAll.Location = new System.Drawing.Point(76, 34);
            this.m_ckbLaneAll.Name = "m_ckbLaneAll";
            this.m_ckbLaneAll.PaintSelection = false;
            this.m_ckbLaneAll.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLaneAll.TabIndex = 18;
            this.m_ckbLaneAll.Text = "On";
            this.m_ckbLaneAll.UseVisualStyleBackColor = false;
            // 
            // m_lblLaser
            // 
            this.m_lblLaser.AvsRegistrationName = null;
            this.m_lblLaser.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLaser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLaser.Location = new System.Drawing.Point(79, 8);
            this.m_lblLaser.Name = "m_lblLaser";
            this.m_lblLaser.Size = new System.Drawing.Size(46, 18);
            this.m_lblLaser.TabIndex = 19;
            this.m_lblLaser.Text = "Laser";
            // 
            // m_ckbAllLanes
            // 
            this.m_ckbAllLanes.AvsRegistrationName = null;
            this.m_ckbAllLanes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbAllLanes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbAllLanes.Location = new System.Drawing.Point(143, 34);
            this.m_ckbAllLanes.Name = "m_ckbAllLanes";
            this.m_ckbAllLanes.PaintSelection = false;
            this.m_ckbAllLanes.Size = new System.Drawing.Size(74, 24);
            this.m_ckbAllLanes.TabIndex = 20;
            this.m_ckbAllLanes.Text = "All Lanes";
            this.m_ckbAllLanes.UseVisualStyleBackColor = false;
            // 
            // m_btnClose
            // 
            this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnClose.AnimationFrameDuration = 100;
            this.m_btnClose.AnimationOnClick = false;
            this.m_btnClose.AvsRegistrationName = null;
            this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnClose.Location = new System.Drawing.Point(132, 346);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.NumberOfAnimationFrames = 10;
            this.m_btnClose.RepeatKeyboardClick = false;
            this.m_btnClose.RepeatMouseClick = false;
            this.m_btnClose.Size = new System.Drawing.Size(75, 33);
            this.m_btnClose.TabIndex = 21;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_ckbLane9
            // 
            this.m_ckbLane9.AvsRegistrationName = null;
            this.m_ckbLane9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane9.Location = new System.Drawing.Point(54, 153);
            this.m_ckbLane9.Name = "m_ckbLane9";
            this.m_ckbLane9.PaintSelection = false;
            this.m_ckbLane9.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane9.TabIndex = 25;
            this.m_ckbLane9.Text = "On";
            this.m_ckbLane9.UseVisualStyleBackColor = false;
            // 
            // m_ckbLane8
            // 
            this.m_ckbLane8.AvsRegistrationName = null;
            this.m_ckbLane8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ckbLane8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_ckbLane8.Location = new System.Drawing.Point(54, 123);
            this.m_ckbLane8.Name = "m_ckbLane8";
            this.m_ckbLane8.PaintSelection = false;
            this.m_ckbLane8.Size = new System.Drawing.Size(60, 24);
            this.m_ckbLane8.TabIndex = 24;
            this.m_ckbLane8.Text = "On";
            this.m_ckbLane8.UseVisualStyleBackColor = false;
            // 
            // m_lblLane9
            // 
            this.m_lblLane9.AvsRegistrationName = null;
            this.m_lblLane9.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane9.Location = new System.Drawing.Point(1, 158);
            this.m_lblLane9.Name = "m_lblLane9";
            this.m_lblLane9.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane9.TabIndex = 23;
            this.m_lblLane9.Text = "9";
            // 
            // m_lblLane8
            // 
            this.m_lblLane8.AvsRegistrationName = null;
            this.m_lblLane8.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLane8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLane8.Location = new System.Drawing.Point(1, 128);
            this.m_lblLane8.Name = "m_lblLane8";
            this.m_lblLane8.Size = new System.Drawing.Size(18, 21);
            this.m_lblLane8.TabIndex = 22;
            this.m_lblLane8.Text = "8";
            // 
            // m_plLanesFrom4to9
            // 
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane4);
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane9);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane4);
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane8);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane5);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane9);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane6);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane8);
            this.m_plLanesFrom4to9.Controls.Add(this.m_lblLane7);
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane5);
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane6);
            this.m_plLanesFrom4to9.Controls.Add(this.m_ckbLane7);
            this.m_plLanesFrom4to9.Location = new System.Drawing.Point(22, 181);
            this.m_plLanesFrom4to9.Name = "m_plLanesFrom4to9";
            this.m_plLanesFrom4to9.Size = new System.Drawing.Size(103, 180);
            this.m_plLanesFrom4to9.TabIndex = 26;
            // 
            // MultiLaneLaserOnOffForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(220, 388);
            this.Controls.Add(this.m_plLanesFrom4to9);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_ckbAllLanes);
            this.Controls.Add(this.m_lblLaser);
            this.Controls.Add(this.m_ckbLaneAll);
            this.Controls.Add(this.m_ckbLane1);
            this.Controls.Add(this.m_ckbLane0);
            this.Controls.Add(this.m_ckbLane3);
            this.Controls.Add(this.m_ckbLane2);
            this.Controls.Add(this.m_lblLane1);
            this.Controls.Add(this.m_lblLane0);
            this.Controls.Add(this.m_lblLane3);
            this.Controls.Add(this.m_lblLane2);
            this.Controls.Add(this.m_lblAll);
            this.Controls.Add(this.m_lblOpticalLane);
            this.Name = "MultiLaneLaserOnOffForm";
            this.Text = "L";
            this.m_plLanesFrom4to9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
