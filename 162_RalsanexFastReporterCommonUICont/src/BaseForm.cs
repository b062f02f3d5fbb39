/*
 * Gives derived dialogs a fixed, non-resizable dialog frame and a DPI scaling pass over their
 * whole control tree. The public SetDpi scales the form's size only, then hands each container
 * child to the private static overload, which moves and resizes that container and recurses into
 * its children; leaf controls are resized and moved directly.
 */
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class BaseForm : Form
    {

        private System.ComponentModel.IContainer components;
        
        public BaseForm()        
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the given text replaces the title
        /// applied from resources.
        /// </summary>
        public BaseForm(string text)
            : this()
        {
            this.Text = text;
        }

        public virtual void SetDpi(Form form)
        {
            DpiSetter.SetSize(form);
            foreach (Control item in form.Controls)
            {
                if (item.HasChildren)
                {
                    // item is typed Control, so this call binds to the private static overload,
                    // not back to this virtual method.
                    SetDpi(item);
                }
                else
                {
                    DpiSetter.SetSizeAndLocation(item);
                }
            }

        }

        private static void SetDpi(Control parenControl)
        {
            // A container is scaled before its children, so the whole tree is covered in one pass.
            DpiSetter.SetSizeAndLocation(parenControl);
            foreach (Control val in parenControl.Controls)
            {
                if (val.HasChildren)
                {
                    SetDpi(val);
                }
                else
                {
                    DpiSetter.SetSizeAndLocation(val);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
