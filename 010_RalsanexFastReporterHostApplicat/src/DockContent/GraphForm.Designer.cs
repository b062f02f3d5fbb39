using CefSharp;
using CefSharp.WinForms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    partial class GraphForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphForm));
            this.lblGraphicsNotAvailable = new System.Windows.Forms.Label();
            this.lblErrorLoadingGraphics = new System.Windows.Forms.Label();
            this.btnBackward = new System.Windows.Forms.Button();
            this.btnFrward = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGraphicsNotAvailable
            // 
            resources.ApplyResources(this.lblGraphicsNotAvailable, "lblGraphicsNotAvailable");
            this.lblGraphicsNotAvailable.Name = "lblGraphicsNotAvailable";
            this.lblGraphicsNotAvailable.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lblGraphicsNotAvailable_PreviewKeyDown);
            // 
            // lblErrorLoadingGraphics
            // 
            resources.ApplyResources(this.lblErrorLoadingGraphics, "lblErrorLoadingGraphics");
            this.lblErrorLoadingGraphics.Name = "lblErrorLoadingGraphics";
            this.lblErrorLoadingGraphics.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lblGraphicsNotAvailable_PreviewKeyDown);
            // 
            // btnBackward
            // 
            resources.ApplyResources(this.btnBackward, "btnBackward");
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.UseVisualStyleBackColor = true;
            this.btnBackward.Click += new System.EventHandler(this.btnBackward_Click);
            // 
            // btnFrward
            // 
            resources.ApplyResources(this.btnFrward, "btnFrward");
            this.btnFrward.Name = "btnFrward";
            this.btnFrward.UseVisualStyleBackColor = true;
            this.btnFrward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnFrward, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBackward, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.control_PreviewKeyDown);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // GraphForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblGraphicsNotAvailable);
            this.Controls.Add(this.lblErrorLoadingGraphics);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphForm";
            this.SizeChanged += new System.EventHandler(this.GraphForm_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGraphicsNotAvailable;
        private System.Windows.Forms.Label lblErrorLoadingGraphics;
        private ChromiumWebBrowser webBrowser1;
        private System.Windows.Forms.Button btnBackward;
        private System.Windows.Forms.Button btnFrward;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBox1;


    }
}
