/*
 * Page that shows a fixed heading, a failure icon and an exception message, and acts as the view
 * for the thread exception presenter. The constructor builds the controls and clears the message
 * label. OnCreateView then asks the presenter factory in the work context for the presenter,
 * passing this page, before the base class finishes. Message reads and writes the label text
 * directly, and Dispose removes the presenter from the same factory.
 */
namespace Ralsanex.Otdr.F200.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.Windows.Forms;
	using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;

	/// <summary>
	/// Page used by the form containing the detials exceptions 
	/// </summary>
    [System.CLSCompliant(false)]
    public class ThreadExceptionPage : Page, View.IThreadExceptionView
    {
        /// <summary>
        /// Kept so Dispose can remove the presenter from the same factory; it stays null if
        /// OnCreateView never ran, and Dispose then skips the removal.
        /// </summary>
        private Factory presenterFactory;
        private IThreadExceptionPresenter presenter;

        /// <summary>
        /// Initializes a new instance of the page.
        /// </summary>
        public ThreadExceptionPage() : base()
        {
            InitializeComponent();

			this.labelMessage.Text	= Properties.Resources.LabelThreadException;
			// Cleared so the designer placeholder text is not shown until Message is set.
			this.labelExceptionMessage.Text	= string.Empty;
			this.pictureBox.Image	= Properties.Resources.Fail32;
        }

		public override void OnCreateView(ViewID ID, object tag)
		{
            //create presenter view
            this.presenterFactory   = base.WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            // Because of the as cast, a result that is not an IThreadExceptionPresenter leaves the
            // field null instead of throwing.
            this.presenter          = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.ThreadException, base.WorkContext, this) as IThreadExceptionPresenter;

            //inicialize presenter
            base.OnCreateView(ID, tag);
		}

        /// <summary>
        /// Gets and sets the thread exception presenter.
        /// </summary>
        public IThreadExceptionPresenter Presenter
        {
            set { this.presenter = value; }
            get { return this.presenter; }
        }

        /// <summary>
        /// Gets and sets the exception message text.
        /// </summary>
        public string Message
        {
            // Writes straight to the label, so the text shows as soon as it is set and no separate
            // copy is kept.
            set	{ this.labelExceptionMessage.Text = value; }
            get { return this.labelExceptionMessage.Text; }
        }

        /// <summary>
        /// The unmanaged code is released and optionally release the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release 
        /// only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (this.presenterFactory != null)
                {
                    // Removes the presenter by name, only when disposing managed resources and
                    // only after OnCreateView has stored the factory.
                    this.presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.ThreadException);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method of the Designer -- don't change this code with the editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources	= new ComponentResourceManager(typeof(ThreadExceptionPage));
			this.pictureBox				= new Ralsanex.Kernos.Windows.Forms.PictureBox();
			this.labelMessage			= new System.Windows.Forms.Label();
			this.labelExceptionMessage	= new System.Windows.Forms.Label();
							
			this.SuspendLayout();
			//
			// pictureBox
			//			
			this.pictureBox.Location	= new System.Drawing.Point(16, 16);
			this.pictureBox.Name		= "pictureBox";
			this.pictureBox.Size		= new System.Drawing.Size(32, 32);
			//
			// labelMessage
			//			
			this.labelMessage.Anchor				= ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.labelMessage.Font					= new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.labelMessage.Location				= new System.Drawing.Point(64, 9);
			this.labelMessage.Name					= "labelMessage";
			this.labelMessage.Size					= new System.Drawing.Size(368, 46);
			this.labelMessage.Text					= "Exception text.";
			//
			// labelExceptionMessage
			//			
			this.labelExceptionMessage.Anchor		= ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.labelExceptionMessage.Font			= new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.labelExceptionMessage.Location		= new System.Drawing.Point(64, 70);
			this.labelExceptionMessage.Name			= "labelExceptionMessage";
			this.labelExceptionMessage.Size			= new System.Drawing.Size(368, 58);
			this.labelExceptionMessage.Text			= "Exception message.";
			//
			// ThreadExceptionPage
			//			
			this.AutoScaleDimensions	= new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.labelExceptionMessage);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.pictureBox);
			this.Font					= new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.Name					= "ThreadExceptionPage";
			this.Size					= new System.Drawing.Size(440, 136);
			this.ResumeLayout(false);
        } 
    
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Designer Components

		private Ralsanex.Kernos.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelExceptionMessage;

		#endregion

	}
}
