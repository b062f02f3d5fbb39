/*
 * Provides the dockable window base for the host application and keeps the main form's edit menu
 * in step with whichever docked window the user clicks. The constructor binds the form to a
 * DotNetBar dock bar, applies DPI sizing and listens for bar state changes, which toggle the main
 * form's MeasurementOption. WndProc catches left clicks on child controls and passes the clicked
 * child to DockHandler_DockContentActived. That method walks up to the nearest editable control or
 * dock form and sets Cut, Copy, Paste and Delete from that target's type and edit flags. MainForm
 * and the other windows are fetched from the FastReporterHaServices registry on each call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal class DockForm : BarDockForm<Bar>
    {
        /// <summary>
        /// A null dockBar skips the whole setup, so DotNetBarDockForm stays unassigned, no state
        /// handler is attached and no DPI sizing is applied.
        /// </summary>
        internal DockForm(Bar dockBar)
        {
            InitializeComponent();

            if (dockBar != null)
            {
                this.DotNetBarDockForm = dockBar;

                //Setting it StartupLocation as CenterScreen so that when the Monitor is changed or
                //display resolution is changed at a later date, the window would be located at the
                //center of the monitor.
                this.StartPosition = FormStartPosition.CenterScreen;

                this.DotNetBarDockForm.BarStateChanged += new BarStateChangedEventHandler(DockHandler_DockStateChanged);
                // We are applying scaling so that the size and location are as same as the main exfoapplication.
                DpiSetter.SetSizeAndLocation(this);
            }
        }

        /// <summary>
        /// MeasurementOption is set only when this form's Name is "MeasurementsWindow" and its bar
        /// is now floating. Any other state change on a bar this form listens to clears it.
        /// </summary>
        private void DockHandler_DockStateChanged(object sender, EventArgs e)
        {
            FastReporterHaServices faServices = FastReporterHaServices.CreateInstance();
            if ((this.Name == "MeasurementsWindow") && (DotNetBarDockForm.BarState == eBarState.Floating))
            {
                faServices.GetService<MainForm>().MeasurementOption = true;
            }
            else
            {
                faServices.GetService<MainForm>().MeasurementOption = false;
            }
        }
        /// <summary>
        /// The base version does nothing. Derived windows override it to refresh their own
        /// operation state.
        /// </summary>
        protected virtual void SetFormState()
        {
        }

        /// <summary>
        /// Clicks on child controls do not reach the form's own mouse handlers, but the form still
        /// gets WM_PARENTNOTIFY for them. The click is therefore handled here, and the message is
        /// still passed to the base.
        /// </summary>
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            /// 0x0210 = WM_PARENTNOTIFY
            if (m.Msg == 0x0210)
            {
                if (m.WParam.ToInt32() == (int)0x0201) /// WM_LBUTTONDOWN:
                {
                    // The low 16 bits of LParam hold x and the high bits hold y, both in this
                    // form's client coordinates.
                    int pointXCord = m.LParam.ToInt32() & 0xffff;
                    int pointYCord = m.LParam.ToInt32() >> 16;
                    // GetChildAtPoint returns only a direct child, or null if the point hits no
                    // child. A null takes the else branch of the handler and changes nothing.
                    Control c = this.GetChildAtPoint(new Point(pointXCord, pointYCord));
                    DockHandler_DockContentActived(c, EventArgs.Empty);
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The search stops at the first IEditFeatures control or DockForm. A direct child that is
        /// not IEditFeatures resolves straight to its parent, the DockForm, so the DockForm branch
        /// applies.
        /// </summary>
        public void DockHandler_DockContentActived(object senderControl, EventArgs e)
        {
            FastReporterHaServices faServices = FastReporterHaServices.CreateInstance();
            MainForm mFrom = faServices.GetService<MainForm>();
            Control ctrl = senderControl as Control;
            while (ctrl != null && !(ctrl is DockForm))
            {
                if (ctrl is IEditFeatures)
                {
                    break;
                }
                else
                {
                    ctrl = ctrl.Parent;
                }
            }
            GraphForm grp = faServices.GetService<GraphForm>();
            EditableFeatureType editableType = EditableFeatureType.None;
            // The flags come from MainForm for the resolved control. With no features object they
            // stay None, so Delete is disabled unless a type rule below turns it on.
            IEditFeatures editableFeatures = mFrom.GetEditFeatures(ctrl);
            if (editableFeatures != null)
            {
                editableType = editableFeatures.EditableType;
            }

            // This is the path for a whole dock window: edit commands are set by window type. The
            // else path handles an editable control inside a graph.
            if (ctrl is DockForm)
            {
                if (!(ctrl is MainDataForm))
                {
                    // MainDataForm is never recorded as PreDockContent, so the previous window is
                    // kept when that form is clicked.
                    mFrom.PreDockContent = (DockForm)ctrl;
                }
                if (faServices.GetService<ResultWindow>() != null && !(ctrl is ResultWindow))
                {
                    //disable edit menu
                    mFrom.EnableDisableMenu("Cut", false, "");
                    mFrom.EnableDisableMenu("Copy", false, "");
                    mFrom.EnableDisableMenu("Paste", false, "");
                }
                // For example, FilesWindow with two selected files enables Delete. A window
                // flagged Delete or Custom also enables it, and anything else disables it.
                if ((ctrl is MeasurementsWindow) || (ctrl is IdentifierWindow) || (ctrl is MatchedFilesWindow))
                {
                    mFrom.EnableDisableMenu("Delete", false, "");
                }
                else if (ctrl is FilesWindow)
                {
                    if (((IFilesSelectionService)faServices.GetService<IFileWindowServices>()).SelectedFiles.Count > 0)
                    {
                        mFrom.EnableDisableMenu("Delete", true, "");
                    }
                    else
                    {
                        mFrom.EnableDisableMenu("Delete", false, "");
                    }
                }
                else if ((editableType & EditableFeatureType.Delete) == EditableFeatureType.Delete || editableType == EditableFeatureType.Custom)
                {
                    mFrom.EnableDisableMenu("Delete", true, "");
                }
                else
                {
                    mFrom.EnableDisableMenu("Delete", false, "");
                }
                // This runs after the Delete rule above, so for MeasurementsWindow the result of
                // SupportDeleteMeasurements is the one that stays.
                if (ctrl is MeasurementsWindow)
                {
                    mFrom.EnableDisableMenu("Delete", faServices.GetService<MeasurementsWindow>().SupportDeleteMeasurements(), "");
                }
            }
            else
            {
                if ((ctrl?.Parent is GraphForm) && grp.IsGraphAvailable)
                {
                    // In Trial mode or with no flags, Copy is disabled. It is enabled for a Copy
                    // or Custom flag; otherwise it is left as it was.
                    if (faServices.GetService<FeatureController>().Mode == FeatureController.Trial || editableType == EditableFeatureType.None)
                    {
                        mFrom.EnableDisableMenu("Copy", false, "");
                    }
                    else if ((editableType & EditableFeatureType.Copy) == EditableFeatureType.Copy || editableType == EditableFeatureType.Custom)
                    {
                        mFrom.EnableDisableMenu("Copy", true, "");
                    }
                    if ((editableType & EditableFeatureType.Delete) == EditableFeatureType.Delete || editableType == EditableFeatureType.Custom)
                    {
                        mFrom.EnableDisableMenu("Delete", true, "");
                    }
                    else
                    {
                        mFrom.EnableDisableMenu("Delete", false, "");
                    }
                }
                // This check does not depend on IsGraphAvailable, so Cut and Paste are disabled
                // for any control whose parent is a GraphForm.
                if ((ctrl?.Parent is GraphForm))
                {
                    mFrom.EnableDisableMenu("Cut", false, "");
                    mFrom.EnableDisableMenu("Paste", false, "");
                }
            }
        }
        /// <summary>
        /// Any exception thrown by the container or the base during disposal is caught and
        /// discarded, so this method never throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Automatic scaling is turned off. Size and location come from DpiSetter in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockForm));
            this.SuspendLayout();
            // 
            // DockForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Name = "DockForm";
            this.ResumeLayout(false);
        }
        private IContainer components;
    }
}
