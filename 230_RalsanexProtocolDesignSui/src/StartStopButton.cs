using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Protocol.Design.Sui
{
    /// <summary>
    /// Button that toggles between a start and a stop state.
    /// </summary>
    public class StartStopButton : XButton
    {
        #region Fields
        private ImageList m_imageList;
        
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private bool m_checked;
        #endregion

        #region Constructors
        public StartStopButton(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Runs before InitializeComponent, so it must not touch m_imageList, which is still
            // null here.
            InitializeDisplay();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The image list is created only in InitializeComponent, so the image for the index
            // set by InitializeDisplay can be picked up only after that call.
            Image = m_imageList.Images[ImageIndex];
            Invalidate();
        }

		public StartStopButton()
        {
            InitializeDisplay();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Image = m_imageList.Images[ImageIndex];
            Invalidate();
        }


        #endregion

        #region Properties
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                m_checked = value; 
                
                // Every assignment refreshes colour, text and image, even when the value is
                // unchanged, so setting the same value again reloads the translated caption.
                updateButton();
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components owns m_imageList, so this also releases the images.
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Update the start/stop button
        /// </summary>
        private void updateButton()
        {
            // if the control has been disposed, then nothing needs to be done
            if(Disposing)
                return;

            // SuiBase.Instance must be ready before Checked is first assigned.
            Translator translator = SuiBase.Instance.ProtocolTranslator;
            if(Checked)
            {  
                // Index 1 is the stop image.
                ImageIndex = 1;
                // Make the Back of the Button red
                BackColor = Color.Red;

                // Load the stop text
                this.Text = translator.GetString("Protocol.Presentation.Stop");
                }
            else
            { 
                // The Image index of 0 is the start Image
                ImageIndex = 0;
                // Make the Back of the Button green
                BackColor = Color.LightGreen;
                // Load the start text
                this.Text = translator.GetString("Protocol.Presentation.Start");
            }

            // If the list holds fewer images than the index, the previous image stays shown.
            if (ImageIndex < m_imageList.Images.Count)
            {
                Image = m_imageList.Images[ImageIndex];
            }

            Invalidate();
        }
        #endregion

        #region Private Methods and Event Handling
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartStopButton));
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
		}
		#endregion
        void InitializeDisplay()
        {
            // Unchecked matches the green start look set below; the caption stays the untranslated
            // "Start" until Checked is first assigned.
            m_checked = false;

            ImageAlign = ContentAlignment.TopCenter;
            ImageMargins = new Margins(0, 0, 2, 0);
            this.Name = "StartStopButton";
            this.Text = "Start";
            this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            // the start stop imaging
            ImageIndex = 0;
            // Set the color
            BackColor = Color.LightGreen;
            this.Text = "Start";

        }
        #endregion
    }
}
