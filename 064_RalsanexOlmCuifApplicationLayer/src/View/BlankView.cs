/*
 * An empty page whose only content is a navigable zone filling its area. When the framework
 * creates the view, the zone gets the lowest priority and the zone activation manager of the
 * primary workspace, so keypad navigation between zones also covers this page.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.Windows.Controls;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public class BlankView : Page
    {
        #region Private Data Members

        System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;

        #endregion

        #region Constructors

        public BlankView()
            : base()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Needs navigableZone from InitializeComponent and an IPrimaryApplicationWorkspaceService
        /// registered in WorkContext, since its result is dereferenced directly.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            //In all view apart from Allarm view we register as least priority
            navigableZone.ZonePriority = 2;

            //In all type of view adding the ZoneActivationManager into NavigableZone.
            navigableZone.ZoneActivationManager = WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
       
        }
        #region Overridden Methods

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(304, 195);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // BlankView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "BlankView";
            this.Size = new System.Drawing.Size(304, 195);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
