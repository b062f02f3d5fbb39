using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Carries the drive and options for one detector event. Fields start cleared: no cancel, an
    /// empty drive and no QUERYREMOVE hook.
    /// </summary>
    public class DriveDetectorEventArgs : EventArgs
    {
        public bool Cancel; //sets whether to cancel the operation or not
        public string Drive; //contains the info about the drive
        public bool HookQueryRemove; //tells if to hook the QUERYREMOVE or not
        //constructor
        public DriveDetectorEventArgs()
        {
            Cancel = false;
            Drive = "";
            HookQueryRemove = false;
        }
    }

    //this form is used to capture the WM_DEVICECHANGE with the help of USBDetector
    class DetectorForm : Form
    {
        private USBDetector mDetector;
        public DetectorForm(USBDetector detector)
        {
            mDetector = detector;
            // No border, taskbar entry, icon or min/max boxes, so the helper window never appears
            // as a normal window.
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.None;
            Load += new EventHandler(Load_Form);
            Activated += new EventHandler(Form_Activated);
        }

        private void Load_Form(object sender, EventArgs e)
        {
            InitializeComponent();
            Size = new System.Drawing.Size(5, 5);
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            // Hidden as soon as it activates. Hiding keeps the window handle, so device-change
            // messages still arrive.
            this.Visible = false;
        }

        protected override void WndProc(ref Message m)
        {
            // Default handling runs first, then the detector sees every message.
            base.WndProc(ref m);

            //forward the message to the detector
            if (mDetector != null) mDetector.WndProc(ref m);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
