using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    public class PopupSplashScreen_v2 : Form, ISplashInformation
    {
        protected const int PBT_APMQUERYSUSPEND = 0;
        protected const int WM_POWERBROADCAST = 0x0218;

        protected const int BROADCAST_QUERY_DENY = 0x424D5144;

        private ProgressBar m_progressBar;
        private Label m_productName;
        private Label m_progressMsg;
        private readonly System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public PopupSplashScreen_v2()
        {
            InitializeComponent();

            components = null;
        }

        private delegate void setProgressMessageDelegate(string text);

        public string ProductNameDisplay
        {
            get
            {
                return m_productName.Text;
            }
            set
            {
                m_productName.Text = value;
            }
        }

        public bool ProductStatusRunning
        {
            //No IMPL for this product
            get
            {
                return false;
            }
            set
            {
            }
        }
		

		public string ProgressMessage 
        {
            set
            {
				if (this.InvokeRequired)
				{
                    setProgressMessageDelegate _setProgressMessageDelegate = delegate(string text)
                    {
                        this.m_progressMsg.Text = text;
                    };

					this.Invoke(_setProgressMessageDelegate, value);
					return;
				}
				
				m_progressMsg.Text = value;
			}
		}

        public Image ImageProduct
        {
            set
            {
                throw new Exception(global::Ralsanex.Platform.UpdateManager.Properties.Resources.SplashView_ImageProductException);
            }
        }


        public void DisplaySplashScreen()
        {
            Show();
        }

        protected override void OnShown(EventArgs e)
        {
            TopLevel = true;
            TopMost = true; 
            base.OnShown(e); 
            TopMost = false;
            Activate();
        }
        
        private delegate void SynchronizedFirmwareUpdate();
        private delegate void SynchronizedScrollBarUpdate(int value);

        public void UpdateProgress(int percentComplete)
        {
            if (InvokeRequired)
            {
                SynchronizedScrollBarUpdate scrollBarUpdate = delegate(int value) { m_progressBar.Value = value; };

                Invoke(scrollBarUpdate, percentComplete);

                return;
            }

            m_progressBar.Value = percentComplete;
            this.Update();
        }

        public Control GetControl()
        {
            return this;
        }

        public void HideProgressBar()
        {
            m_progressBar.Visible = false;
        }

        public void ShowProgressBar()
        {
            m_progressBar.Visible = true;
        }

        public void HideProductTitle()
        {
            m_productName.Visible = false;
        }

        public void ShowProductTitle()
        {
            m_productName.Visible = true;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Check if OS is indicating that it wants to go into Suspend Mode. If so,
            // deny the request.
            if (m.Msg == WM_POWERBROADCAST)
            {
                int wparam = (int)m.WParam;
                // Handle Power Suspend
                if (wparam == PBT_APMQUERYSUSPEND)
                {
                    m.Result = (IntPtr)BROADCAST_QUERY_DENY;
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupSplashScreen_v2));
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_productName = new System.Windows.Forms.Label();
            this.m_progressMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(12, 252);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(216, 20);
            this.m_progressBar.TabIndex = 0;
            // 
            // m_productName
            // 
            this.m_productName.BackColor = System.Drawing.Color.Transparent;
            this.m_productName.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            this.m_productName.ForeColor = System.Drawing.Color.White;
            this.m_productName.Location = new System.Drawing.Point(69, 0);
            this.m_productName.Name = "m_productName";
            this.m_productName.Size = new System.Drawing.Size(313, 59);
            this.m_productName.TabIndex = 1;
            this.m_productName.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.m_productName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // m_progressMsg
            //
            this.m_progressMsg.BackColor = System.Drawing.Color.Transparent;
            this.m_progressMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_progressMsg.ForeColor = System.Drawing.Color.White;
            this.m_progressMsg.Location = new System.Drawing.Point(12, 225);
            this.m_progressMsg.Name = "m_progressMsg";
            this.m_progressMsg.Size = new System.Drawing.Size(216, 24);
            this.m_progressMsg.TabIndex = 2;

            // 
            // PopupSplashScreen_v2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(394, 294);
            this.ControlBox = false;
            this.Controls.Add(this.m_progressMsg);
            this.Controls.Add(this.m_productName);
            this.Controls.Add(this.m_progressBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "PopupSplashScreen_v2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
        string ISplashInformation.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        bool ISplashInformation.TopMost
        {
            get
            {
                return this.TopMost;
            }
            set
            {
                this.TopMost = value;
            }
        }
    }
}
