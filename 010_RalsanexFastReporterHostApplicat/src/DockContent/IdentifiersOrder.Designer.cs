using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class IdentifiersOrder
    {
        private IContainer components;
        private Button BtnUpArrow;
        private Button btnDownArrow;
        private Button btnCancel;
        private Button btnOk;
        private BaseGrid grdIdentifiersOrder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(IdentifiersOrder));
            BtnUpArrow = new Button();
            btnDownArrow = new Button();
            btnCancel = new Button();
            btnOk = new Button();
            grdIdentifiersOrder = new BaseGrid();
            SuspendLayout();
            // 
            // BtnUpArrow
            // 
            resources.ApplyResources(BtnUpArrow, "BtnUpArrow");
            BtnUpArrow.Name = "BtnUpArrow";
            BtnUpArrow.UseVisualStyleBackColor = true;
            BtnUpArrow.Click += BtnUpArrow_Click;
            // 
            // btnDownArrow
            // 
            resources.ApplyResources(btnDownArrow, "btnDownArrow");
            btnDownArrow.Name = "btnDownArrow";
            btnDownArrow.UseVisualStyleBackColor = true;
            btnDownArrow.Click += btnDownArrow_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // grdIdentifiersOrder
            // 
            grdIdentifiersOrder.AllowedMeasurementEdit = 1;
            grdIdentifiersOrder.EditNotAllowedMessage = "Edit operation is not Allowed";
            grdIdentifiersOrder.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            grdIdentifiersOrder.GroupNumberFieldsTogether = false;
            grdIdentifiersOrder.IsJobFileSelected = false;
            grdIdentifiersOrder.Location = new Point(20, 32);
            grdIdentifiersOrder.Margin = new Padding(4);
            grdIdentifiersOrder.Name = "grdIdentifiersOrder";
            grdIdentifiersOrder.PrefixForValidationMessage = "";
            grdIdentifiersOrder.ShowNotAllowedMessage = true;
            grdIdentifiersOrder.Size = new Size(370, 170);
            grdIdentifiersOrder.TabIndex = 1;
            grdIdentifiersOrder.TextBoxMaxCharacterLength = 0;
            grdIdentifiersOrder.TextBoxMinCharacterLength = 0;
            grdIdentifiersOrder.FieldSelected += new System.EventHandler<List<Field>>(GrdIdentifiersOrderOnFieldSelected);
            // 
            // IdentifiersOrder
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(btnDownArrow);
            Controls.Add(BtnUpArrow);
            Controls.Add(grdIdentifiersOrder);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IdentifiersOrder";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }
}
