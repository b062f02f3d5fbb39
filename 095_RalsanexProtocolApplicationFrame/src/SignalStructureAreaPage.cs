/*
 * Shows a strip holding a structure icon, its name label and a modify-structure button over a
 * horizontal gradient background. A button click is passed on as ModifyStructureButtonClick. When
 * wrapping, the UI factory wraps the button in a view item before the subclass hook runs; when
 * unwrapping, the subclass hook runs first and the button's item is released last.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Framework.Properties;

namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public class SignalStructureAreaPage : ApplicationPage, ISignalStructureAreaView, IApplicationViewContent
    {
        #region Constructor
        public SignalStructureAreaPage()
        {
            InitializeComponent();
            

            // The caption from the resource table replaces the placeholder text set in
            // InitializeComponent, so this must come after that call.
            m_btnModidyStructure.Text = LanguageResources.ModifyStructureButtonCaption;
            ShowTopology = true;
        }
        #endregion

        #region Event Handlers
        private void OnBtnModifyStructureClick(object sender, EventArgs e)
        {
            // The sender passed on is this page rather than the button, while the original event
            // arguments are kept.
            if(ModifyStructureButtonClick != null)
            {
                ModifyStructureButtonClick(this, e);
            }
        }
        #endregion

        #region Events
        public event EventHandler ModifyStructureButtonClick;
        #endregion

        #region ISignalStructureAreaView members
        //Modify structure button view item
        public Ralsanex.Protocol.Application.FrameworkTypes.IButtonViewItem ModifyStructureButtonViewItem
        {
            get;
            private set;
        }

        //Structure icon
        public Image TopologyIcon
        {
            set
            {
                m_icon.Image = value;
            }
        }

        //Structure Name
        public string Topology
        {
            set
            {
                m_lblStructureName.Text = value;
            }
        }

        //Is structure area visible
        public bool ShowTopology
        {
            // Icon and label are toggled together, and the button stays visible either way.
            set
            {
                m_icon.Visible = value;
                m_lblStructureName.Visible = value;
            }
        }
        #endregion

        #region OnWrapControlsInViewItems
        /// <summary>
        /// Sealed, so subclasses extend wrapping only through OnBaseWrapControlsInViewItems, which
        /// runs after the button's view item exists.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            ModifyStructureButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnModidyStructure);
            OnBaseWrapControlsInViewItems(factory);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            OnBaseUnwrapControlsFromViewItems();
            // The view item is cleared after the subclass hook, in the reverse of the wrap order.
            ModifyStructureButtonViewItem = null;
        }
        #endregion

        #region Paint
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A Bitmap with zero width or height throws ArgumentException, so a collapsed page
            // skips painting.
            if (Width > 0 && Height > 0)
            {
                // The gradient is drawn into an offscreen bitmap and then copied to the client
                // area in one DrawImage call; both bitmap and graphics are disposed afterwards.
                using (Bitmap bitmap = new Bitmap(Width, Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        DrawGradient(g);
                        e.Graphics.DrawImage(bitmap, ClientRectangle);
                    }
                }
            }
        }

        protected virtual void OnBaseWrapControlsInViewItems(IApplicationUIFactory factory)
        {

        }

        protected virtual void OnBaseUnwrapControlsFromViewItems()
        {
            
        }

        private void DrawGradient(Graphics graphics)
        {
            DrawBackground(graphics);
        }

        private void DrawBackground(Graphics graphics)
        {
            graphics.Clear(Color.White);

            // At the designer size of 637 by 50, the gradient runs horizontally from the left
            // colour at x 0 to the right colour at x 637 across all 50 rows.
            Rectangle bottomRect = new Rectangle(0, 0, Width, Height);
            Color bottomLeft = Color.FromArgb(205, 220, 235);
            Color bottomRight = Color.FromArgb(228, 234, 239);

            Brush bottomBrush = new LinearGradientBrush(bottomRect, bottomLeft, bottomRight, LinearGradientMode.Horizontal); ;
            graphics.FillRectangle(bottomBrush, bottomRect);
            bottomBrush.Dispose();
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer components are disposed only on explicit disposal; base disposal then follows
        /// and releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Click handler wired here is the only route by which ModifyStructureButtonClick is
        /// raised.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblStructureName = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_btnModidyStructure = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_icon = new Ralsanex.Protocol.Application.UI.XPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblStructureName
            // 
            this.m_lblStructureName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblStructureName.AvsRegistrationName = null;
            this.m_lblStructureName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStructureName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStructureName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_lblStructureName.Location = new System.Drawing.Point(475, 35);
            this.m_lblStructureName.Name = "m_lblStructureName";
            this.m_lblStructureName.Size = new System.Drawing.Size(72, 14);
            this.m_lblStructureName.TabIndex = 3;
            this.m_lblStructureName.Text = "Decoupled";
            this.m_lblStructureName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // m_btnModidyStructure
            // 
            this.m_btnModidyStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnModidyStructure.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnModidyStructure.AnimationFrameDuration = 100;
            this.m_btnModidyStructure.AnimationOnClick = false;
            this.m_btnModidyStructure.AvsRegistrationName = "BtnModifyStructure";
            this.m_btnModidyStructure.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnModidyStructure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnModidyStructure.Location = new System.Drawing.Point(548, 5);
            this.m_btnModidyStructure.Name = "m_btnModidyStructure";
            this.m_btnModidyStructure.NumberOfAnimationFrames = 10;
            this.m_btnModidyStructure.RepeatKeyboardClick = false;
            this.m_btnModidyStructure.RepeatMouseClick = false;
            this.m_btnModidyStructure.Size = new System.Drawing.Size(84, 40);
            this.m_btnModidyStructure.TabIndex = 0;
            this.m_btnModidyStructure.Text = "[Modify Structure]";
            this.m_btnModidyStructure.Click += new System.EventHandler(this.OnBtnModifyStructureClick);
            // 
            // m_icon
            // 
            this.m_icon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_icon.BackColor = System.Drawing.Color.Transparent;
            this.m_icon.Location = new System.Drawing.Point(496, 1);
            this.m_icon.Name = "m_icon";
            this.m_icon.Size = new System.Drawing.Size(32, 32);
            this.m_icon.TabIndex = 1;
            this.m_icon.TabStop = false;
            // 
            // SignalStructureAreaPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblStructureName);
            this.Controls.Add(this.m_btnModidyStructure);
            this.Controls.Add(this.m_icon);
            this.Name = "SignalStructureAreaPage";
            this.Size = new System.Drawing.Size(637, 50);
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.ResumeLayout(false);
        }

        private Ralsanex.Kernos.Windows.Controls.XButton m_btnModidyStructure;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblStructureName;
        private Ralsanex.Protocol.Application.UI.XPictureBox m_icon;
        #endregion
    }
}
