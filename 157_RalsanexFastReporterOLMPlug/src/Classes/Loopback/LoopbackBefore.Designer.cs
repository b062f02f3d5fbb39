namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    partial class LoopbackBefore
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
            this.Clear();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopbackBefore));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLinkView = new System.Windows.Forms.Panel();
            this.pnlLoopSet = new System.Windows.Forms.Panel();
            this.grbManual = new System.Windows.Forms.GroupBox();
            this.btnSetTolerance = new System.Windows.Forms.Button();
            this.btnSetLoopSection = new System.Windows.Forms.Button();
            this.btnSetLoopStart = new System.Windows.Forms.Button();
            this.btnSetLoopEnd = new System.Windows.Forms.Button();
            this.lblDistanceUnit = new System.Windows.Forms.Label();
            this.rbAutomatic = new System.Windows.Forms.RadioButton();
            this.lblLoopLength = new System.Windows.Forms.Label();
            this.txtloopLength = new System.Windows.Forms.TextBox();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.grbSummary = new System.Windows.Forms.GroupBox();
            this.btnToggleErrorDetails = new System.Windows.Forms.Button();
            this.pnlError = new System.Windows.Forms.Panel();
            this.txtLoopToIdentifyCont = new System.Windows.Forms.TextBox();
            this.lblLoopToIdentify = new System.Windows.Forms.Label();
            this.grbMain = new System.Windows.Forms.GroupBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.pnlLoopSet.SuspendLayout();
            this.grbManual.SuspendLayout();
            this.grbSummary.SuspendLayout();
            this.grbMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.pnlLinkView);
            this.pnlTop.Controls.Add(this.pnlLoopSet);
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLinkView
            // 
            resources.ApplyResources(this.pnlLinkView, "pnlLinkView");
            this.pnlLinkView.Name = "pnlLinkView";
            // 
            // pnlLoopSet
            // 
            resources.ApplyResources(this.pnlLoopSet, "pnlLoopSet");
            this.pnlLoopSet.Controls.Add(this.grbManual);
            this.pnlLoopSet.Name = "pnlLoopSet";
            // 
            // grbManual
            // 
            resources.ApplyResources(this.grbManual, "grbManual");
            this.grbManual.Controls.Add(this.btnSetTolerance);
            this.grbManual.Controls.Add(this.btnSetLoopSection);
            this.grbManual.Controls.Add(this.btnSetLoopStart);
            this.grbManual.Controls.Add(this.btnSetLoopEnd);
            this.grbManual.Controls.Add(this.lblDistanceUnit);
            this.grbManual.Controls.Add(this.rbAutomatic);
            this.grbManual.Controls.Add(this.lblLoopLength);
            this.grbManual.Controls.Add(this.txtloopLength);
            this.grbManual.Controls.Add(this.rbManual);
            this.grbManual.Name = "grbManual";
            this.grbManual.TabStop = false;
            this.grbManual.Paint += new System.Windows.Forms.PaintEventHandler(this.grbManual_Paint);
            // 
            // btnSetTolerance
            // 
            resources.ApplyResources(this.btnSetTolerance, "btnSetTolerance");
            this.btnSetTolerance.Name = "btnSetTolerance";
            this.btnSetTolerance.UseVisualStyleBackColor = true;
            this.btnSetTolerance.Click += new System.EventHandler(this.btnSetTolerance_Click);
            // 
            // btnSetLoopSection
            // 
            resources.ApplyResources(this.btnSetLoopSection, "btnSetLoopSection");
            this.btnSetLoopSection.Name = "btnSetLoopSection";
            this.btnSetLoopSection.UseVisualStyleBackColor = true;
            // 
            // btnSetLoopStart
            // 
            resources.ApplyResources(this.btnSetLoopStart, "btnSetLoopStart");
            this.btnSetLoopStart.Name = "btnSetLoopStart";
            this.btnSetLoopStart.UseVisualStyleBackColor = true;
            // 
            // btnSetLoopEnd
            // 
            resources.ApplyResources(this.btnSetLoopEnd, "btnSetLoopEnd");
            this.btnSetLoopEnd.Name = "btnSetLoopEnd";
            this.btnSetLoopEnd.UseVisualStyleBackColor = true;
            // 
            // lblDistanceUnit
            // 
            resources.ApplyResources(this.lblDistanceUnit, "lblDistanceUnit");
            this.lblDistanceUnit.Name = "lblDistanceUnit";
            // 
            // rbAutomatic
            // 
            resources.ApplyResources(this.rbAutomatic, "rbAutomatic");
            this.rbAutomatic.Checked = true;
            this.rbAutomatic.Name = "rbAutomatic";
            this.rbAutomatic.TabStop = true;
            this.rbAutomatic.UseVisualStyleBackColor = true;
            this.rbAutomatic.Click += new System.EventHandler(this.rbLoopbackMode_Clicked);
            // 
            // lblLoopLength
            // 
            resources.ApplyResources(this.lblLoopLength, "lblLoopLength");
            this.lblLoopLength.Name = "lblLoopLength";
            // 
            // txtloopLength
            // 
            resources.ApplyResources(this.txtloopLength, "txtloopLength");
            this.txtloopLength.Name = "txtloopLength";
            this.txtloopLength.Click += new System.EventHandler(this.txtloopLength_Click);
            this.txtloopLength.Enter += new System.EventHandler(this.txtloopLength_Enter);
            this.txtloopLength.Validating += new System.ComponentModel.CancelEventHandler(this.txtloopLength_Validating);
            // 
            // rbManual
            // 
            resources.ApplyResources(this.rbManual, "rbManual");
            this.rbManual.Name = "rbManual";
            this.rbManual.UseVisualStyleBackColor = true;
            this.rbManual.Click += new System.EventHandler(this.rbLoopbackMode_Clicked);
            // 
            // grbSummary
            // 
            resources.ApplyResources(this.grbSummary, "grbSummary");
            this.grbSummary.Controls.Add(this.btnToggleErrorDetails);
            this.grbSummary.Controls.Add(this.pnlError);
            this.grbSummary.Controls.Add(this.txtLoopToIdentifyCont);
            this.grbSummary.Controls.Add(this.lblLoopToIdentify);
            this.grbSummary.Name = "grbSummary";
            this.grbSummary.TabStop = false;
            // 
            // btnToggleErrorDetails
            // 
            resources.ApplyResources(this.btnToggleErrorDetails, "btnToggleErrorDetails");
            this.btnToggleErrorDetails.Image = global::Ralsanex.FastReporter.OlmPlug.Properties.Resources.Fail;
            this.btnToggleErrorDetails.Name = "btnToggleErrorDetails";
            this.btnToggleErrorDetails.UseVisualStyleBackColor = true;
            // 
            // pnlError
            // 
            resources.ApplyResources(this.pnlError, "pnlError");
            this.pnlError.Name = "pnlError";
            // 
            // txtLoopToIdentifyCont
            // 
            resources.ApplyResources(this.txtLoopToIdentifyCont, "txtLoopToIdentifyCont");
            this.txtLoopToIdentifyCont.Name = "txtLoopToIdentifyCont";
            // 
            // lblLoopToIdentify
            // 
            resources.ApplyResources(this.lblLoopToIdentify, "lblLoopToIdentify");
            this.lblLoopToIdentify.Name = "lblLoopToIdentify";
            // 
            // grbMain
            // 
            resources.ApplyResources(this.grbMain, "grbMain");
            this.grbMain.Controls.Add(this.pnlTop);
            this.grbMain.Name = "grbMain";
            this.grbMain.TabStop = false;
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.grbMain);
            this.pnlMain.Controls.Add(this.grbSummary);
            this.pnlMain.Name = "pnlMain";
            // 
            // LoopbackBefore
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "LoopbackBefore";
            this.pnlTop.ResumeLayout(false);
            this.pnlLoopSet.ResumeLayout(false);
            this.grbManual.ResumeLayout(false);
            this.grbManual.PerformLayout();
            this.grbSummary.ResumeLayout(false);
            this.grbSummary.PerformLayout();
            this.grbMain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grbSummary;
        private System.Windows.Forms.Label lblLoopToIdentify;
        private System.Windows.Forms.TextBox txtLoopToIdentifyCont;
        private System.Windows.Forms.Panel pnlLoopSet;
        private System.Windows.Forms.Button btnSetLoopEnd;
        private System.Windows.Forms.Button btnSetLoopStart;
        private System.Windows.Forms.Panel pnlLinkView;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.GroupBox grbMain;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnToggleErrorDetails;
        private System.Windows.Forms.GroupBox grbManual;
        private System.Windows.Forms.RadioButton rbManual;
        private System.Windows.Forms.Label lblDistanceUnit;
        private System.Windows.Forms.RadioButton rbAutomatic;
        private System.Windows.Forms.TextBox txtloopLength;
        private System.Windows.Forms.Label lblLoopLength;
        private System.Windows.Forms.Button btnSetLoopSection;
        private System.Windows.Forms.Button btnSetTolerance;
    }
}
