/*
 * A dialog form that hosts the calibration page. The constructor publishes the form's workspace
 * root through a static field, runs the designer setup and centres the form on its parent. It then
 * registers a CalibrateView page builder under view ID 1 and selects that view through the form's
 * own workspace controller. The workspace view area is fixed at 510 by 168, the same as the
 * designer's client size.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public class CalibrateDialogView : WorkspaceForm
    {
        #region DataMembers

        /// <summary>
        /// Overwritten by each new instance, so it always holds the root of the most recently
        /// constructed dialog; initializeView reads it instead of the instance property.
        /// </summary>
        public static IWorkspaceRoot CalibrateDialogWorkspaceRoot = null;

        private Ralsanex.Kernos.Framework.Core.IWorkContext workContext;

        private WorkspaceBuilder formWorkspaceBuilder;

        private PageBuilder<CalibrateView> calibrateViewBuilder;

        private IContainer components;

        #endregion

        #region Constructors

        public CalibrateDialogView(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // Must be set before initializeView runs, which registers the page through this field.
            CalibrateDialogWorkspaceRoot = WorkspaceRoot;
            this.workContext = workContext;
            this.formWorkspaceBuilder = formWorkspaceBuilder;
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            initializeView();
        }

        #endregion

        #region Public Methods

        private void initializeView()
        {
            // The ViewID built here and the one selected below both use type CalibrateView and 1;
            // they must match for the selection to find the registered page.
            calibrateViewBuilder = new PageBuilder<CalibrateView>(workContext, new ViewID(typeof(CalibrateView), 1), true);
            CalibrateDialogWorkspaceRoot.ViewRegistration.Add(calibrateViewBuilder, new ViewInfo("Calibrate", string.Empty));
            IWorkspaceController _controller = CalibrateDialogWorkspaceRoot.RegisteredWorkspaceProvider.GetController(formWorkspaceBuilder.ViewID);
            _controller.SelectedView = new ViewID(typeof(CalibrateView), 1);
        }

        #endregion

        #region Overrided Members

        protected override System.Drawing.Rectangle InitializeWorkspaceViewBounds()
        {
            return new Rectangle(0, 0, 510, 168);
        }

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
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CalibrateDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(510, 168);
            this.Name = "CalibrateDialogView";
            this.Text = "Measure";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
