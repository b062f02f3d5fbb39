namespace Ralsanex.Catalog.Optical.Cuif.Views.Elements {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Catalog.Optical.Model.Elements;
    using Catalog.Optical.Presenters.Elements;
    using Catalog.Optical.Properties;
    using Catalog.Optical.Views;
    using Catalog.Optical.Views.Elements;
    using Kernos.Windows.Controls;

    /// <summary>
    /// This is the base class used to implement the element view
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    /// <seealso cref="Ralsanex.Catalog.Optical.Views.Elements.IElementView" />
    public abstract class ElementView : UserControl, IElementView {
        /// <summary>
        /// Gets or sets the current element.
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public IElement CurrentElement { get; protected set; }

        /// <summary>
        /// Gets or sets the optical view provider.
        /// </summary>
        /// <value>
        /// The optical view provider.
        /// </value>
        public IOpticalViewProvider OpticalViewProvider { get; protected set; } 

        /// <summary>
        /// Occurs when this element has expanded
        /// </summary>
        public event EventHandler<EventArgs> ElementExpanded;

        /// <summary>
        /// Occurs when this element needs to be reverted
        /// </summary>
        public event EventHandler<EventArgs> RevertRequest;

        /// <summary>
        /// Occurs when this element needs to be duplicated
        /// </summary>
        public event EventHandler<EventArgs> DuplicateRequest;

        /// <summary>
        /// Occurs when this element needs to be deleted
        /// </summary>
        public event EventHandler<EventArgs> DeleteRequest;

        /// <summary>
        /// Occurs when this element needs to be imported.
        /// </summary>
        public event EventHandler<EventArgs> ImportRequest;

        /// <summary>
        /// Occurs when this element needs to be exported.
        /// </summary>
        public event EventHandler<EventArgs> ExportRequest;

        /// <summary>
        ///     Whether the Export button was active before setting operations visibility.
        /// </summary>
        bool _btnExportVisible;

        /// <summary>
        ///     Whether the Import button was active before setting operations visibility.
        /// </summary>
        private bool _btnImportVisible;

        /// <summary>
        ///     Whether the Revert button was active before setting operations visibility.
        /// </summary>
        private bool _btnRevertVisible;

        /// <summary>
        ///     Whether the Duplicate button was active before setting operations visibility.
        /// </summary>
        private bool _btnDuplicateVisible;

        /// <summary>
        ///     Whether the delete button was active before setting operations visibility.
        /// </summary>
        private bool _btnDeleteVisible;

        /// <summary>
        /// Sets the size of the display.
        /// </summary>
        /// <param name="displaySize">Size of the display.</param>
        public abstract void SetDisplaySize(Size displaySize);

        /// <summary>
        /// Gets the current element presenter.
        /// </summary>
        /// <returns></returns>
        public abstract IElementPresenter GetCurrentElementPresenter();

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementView"/> class.
        /// </summary>
        protected ElementView() {
            InitializeComponent();
            // Resource texts replace the designer texts, so these lines must come after
            // InitializeComponent.
            btnRevert.Text = Resources.ButtonRevert;
            btnImport.Text = Resources.ButtonImport;
            btnExport.Text = Resources.ButtonExport;
            btnDuplicate.Text = Resources.ButtonDuplicate;
            btnDelete.Text = Resources.ButtonDelete;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.Gray;
        }

        /// <summary>
        /// Gets the element presenter.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="opticalViewProvider">The optical view provider.</param>
        /// <returns></returns>
        public IElementPresenter GetPresenter(IElement element, IOpticalViewProvider opticalViewProvider) {
            // Both properties are set before the abstract call so that the subclass can use them
            // while it builds its presenter.
            CurrentElement = element;
            OpticalViewProvider = opticalViewProvider;
            return GetCurrentElementPresenter();
        }

        /// <summary>
        /// Sets up the view
        /// </summary>
        public virtual void Attach() {
            // Each Attach must be paired with a Detach. Calling Attach twice subscribes twice and
            // raises each request twice per click.
            btnRevert.Click += RevertOnClick;
            btnDuplicate.Click += DuplicateOnClick;
            btnDelete.Click += DeleteOnClick;
            btnImport.Click += ImportOnClick;
            btnExport.Click += ExportOnClick;
        }

        /// <summary>
        /// Detaches this element view from its presenter
        /// </summary>
        public virtual void Detach() {
            btnRevert.Click -= RevertOnClick;
            btnDuplicate.Click -= DuplicateOnClick;
            btnDelete.Click -= DeleteOnClick;
            btnImport.Click -= ImportOnClick;
            btnExport.Click -= ExportOnClick;
        }

        /// <summary>
        /// Signals that this element has expanded
        /// </summary>
        protected void SignalElementExpanded() {
            // CurrentElement must already be set through GetPresenter. The model is expanded
            // before listeners are told about it.
            CurrentElement.Expand();
            if (ElementExpanded != null)
                ElementExpanded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Signals the request for a revert
        /// </summary>
        /// <param name="sender">The object triggering the revert</param>
        /// <param name="eventArgs">The event args</param>
        private void RevertOnClick(object sender, EventArgs eventArgs) {
            if (RevertRequest != null)
                RevertRequest(sender, eventArgs);
        }

        /// <summary>
        /// Signals the request for a delete
        /// </summary>
        /// <param name="sender">The object triggering the delete</param>
        /// <param name="eventArgs">The event args</param>
        private void DeleteOnClick(object sender, EventArgs eventArgs) {
            if (DeleteRequest != null)
                DeleteRequest(sender, eventArgs);
        }

        /// <summary>
        /// Signals the request for a duplicate
        /// </summary>
        /// <param name="sender">The object triggering the duplicate</param>
        /// <param name="eventArgs">The event args</param>
        private void DuplicateOnClick(object sender, EventArgs eventArgs) {
            if (DuplicateRequest != null)
                DuplicateRequest(sender, eventArgs);
        }

        /// <summary>
        /// Signals the request for a export.
        /// </summary>
        /// <param name="sender">The object triggering the export</param>
        /// <param name="eventArgs">The event args</param>
        private void ExportOnClick(object sender, EventArgs eventArgs) {
            // Export and Import pass this view as the sender, while Revert, Delete and Duplicate
            // pass the clicked button, so handlers should not rely on the sender's type.
            if (ExportRequest != null)
                ExportRequest(this, eventArgs);
        }

        /// <summary>
        /// Signals the request for an import.
        /// </summary>
        /// <param name="sender">The object triggering the import</param>
        /// <param name="eventArgs">The event args</param>
        private void ImportOnClick(object sender, EventArgs eventArgs) {
            if (ImportRequest != null)
                ImportRequest(this, eventArgs);
        }

        /// <summary>
        /// Resizes the view
        /// </summary>
        /// <param name="viewSize">The size of the view</param>
        public void ResizeView(Size viewSize) {
            // The new size is applied before RefreshView so that the layout reads the new Width
            // and Height.
            Size = viewSize;
            RefreshView();
        }

      /// <summary>
      /// Sets the operations visibility.
      /// </summary>
      /// <param name="export">if set to <c>true</c> [export].</param>
      /// <param name="import">if set to <c>true</c> [import].</param>
      /// <param name="revert">if set to <c>true</c> [revert].</param>
      /// <param name="duplicate">if set to <c>true</c> [duplicate].</param>
      /// <param name="delete">if set to <c>true</c> [delete].</param>
      public void SetOperationsVisibility(bool export, bool import, bool revert, bool duplicate, bool delete) {
            // Each chained assignment keeps the requested state in a field, because
            // Control.Visible reads false whenever the parent isn't shown, so RefreshView could
            // not rely on it to decide the layout.
            _btnExportVisible = btnExport.Visible = export;
            _btnImportVisible = btnImport.Visible = import;
            _btnRevertVisible = btnRevert.Visible = revert;
            _btnDuplicateVisible = btnDuplicate.Visible = duplicate;
            _btnDeleteVisible = btnDelete.Visible = delete;
            RefreshView();
        }

        /// <summary>
        ///     Enables or disables the Duplicate button.
        /// </summary>
        /// <param name="enable">Whether to enable it.</param>
        public void EnableDuplicate(bool enable) {
            // This changes only whether the button is enabled. Visibility and layout stay
            // unchanged.
            btnDuplicate.Enabled = enable;
        }

        /// <summary>
        ///     Enables or disables the Delete button.
        /// </summary>
        /// <param name="enable">Whether to enable it.</param>
        public void EnableDelete(bool enable) {
            btnDelete.Enabled = enable;
        }

      /// <summary>
      ///     Enables or disables the Export button.
      /// </summary>
      /// <param name="enable">Whether to enable it.</param>
      public void EnableExport(bool enable) {
            btnExport.Enabled = enable;
      }


        /// <summary>
        /// Refreshes the view
        /// </summary>
        protected void RefreshView() {
            // Returns early while the buttons are still null, since they are only created in
            // InitializeComponent; without this guard the layout below would throw.
            if (btnRevert == null)
                return;
            // These sizes are set again on every refresh and replace the sizes from
            // InitializeComponent, so the scaled sizes always apply.
            btnExport.Width = btnImport.Width = btnDuplicate.Width = btnDelete.Width = DpiHelper.FixPixels(80);
            btnRevert.Width = DpiHelper.FixPixels(215);
            btnRevert.Height = btnExport.Height = btnImport.Height = btnDuplicate.Height = btnDelete.Height = DpiHelper.FixPixels(32);

            var height = Height;
            // The button row sits 5 pixels above the bottom edge and is clamped to 0 when the view
            // is shorter than a button. For example, a height of 173 with 32-pixel buttons puts
            // the row at y = 136.
            var buttonY = Math.Max(height - btnRevert.Height - 5, 0);
            var anyOperationsVisible = false;

            var buttonLeftX = 5;
            var buttonRightX = Width - 5;

            // Visible buttons are placed left to right in this order with 5-pixel gaps. With
            // 80-pixel buttons, Import sits at x = 5, Export at 90, Duplicate at 175 and Delete at
            // 260. Hidden buttons are skipped and leave no gap.
            if (_btnImportVisible) {
                btnImport.Location = new Point(buttonLeftX, buttonY);
                buttonLeftX += btnImport.Width + 5;
                anyOperationsVisible = true;
            }

            if (_btnExportVisible) {
                btnExport.Location = new Point(buttonLeftX, buttonY);
                buttonLeftX += btnExport.Width + 5;
                anyOperationsVisible = true;
            }

            if (_btnDuplicateVisible){
                btnDuplicate.Location = new Point(buttonLeftX, buttonY);
                buttonLeftX += btnDuplicate.Width + 5;
                anyOperationsVisible = true;
            }
            if (_btnDeleteVisible) {
                btnDelete.Location = new Point(buttonLeftX, buttonY);
                buttonLeftX += btnDelete.Width + 5;
                anyOperationsVisible = true;
            }
            // Revert is aligned to the right edge with a 5-pixel margin. For example, a width of
            // 522 and a button width of 215 put it at x = 302.
            if (_btnRevertVisible) {
                btnRevert.Location = new Point(buttonRightX - btnRevert.Width, buttonY);
                buttonRightX -= btnRevert.Width + 5;
                anyOperationsVisible = true;
            }

            // Space for the row is reserved only when at least one button is shown: the button
            // height plus 5 pixels above and 5 below. For example, 173 - (32 + 10) = 131. With no
            // buttons shown, the display gets the full height. btnRevert.Height stands for all the
            // buttons because they share one height.
            if(anyOperationsVisible)
                height = Height - (btnRevert.Height + 10);;
            // The display always gets the full width of the view, and this call runs on every
            // refresh.
            SetDisplaySize(new Size(Width, height));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Child controls are disposed by the base class. The components container holds only
            // non-control components.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnRevert = new XButton();
            this.btnExport = new XButton();
            this.btnImport = new XButton();
            this.btnDuplicate = new XButton();
            this.btnDelete = new XButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnRevert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDuplicate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevert.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnRevert.AnimationFrameDuration = 100;
            this.btnRevert.AnimationOnClick = false;
            this.btnRevert.AvsRegistrationName = null;
            this.btnRevert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnRevert.Location = new System.Drawing.Point(366, 138);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.NumberOfAnimationFrames = 10;
            this.btnRevert.RepeatKeyboardClick = false;
            this.btnRevert.RepeatMouseClick = false;
            this.btnRevert.Size = new System.Drawing.Size(230, 32);
            this.btnRevert.TabIndex = 17;
            this.btnRevert.Text = "Revert to Factory Settings";
            this.btnRevert.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnExport.AnimationFrameDuration = 100;
            this.btnExport.AnimationOnClick = false;
            this.btnExport.AvsRegistrationName = null;
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnExport.Location = new System.Drawing.Point(3, 149);
            this.btnExport.Name = "btnExport";
            this.btnExport.NumberOfAnimationFrames = 10;
            this.btnExport.RepeatKeyboardClick = false;
            this.btnExport.RepeatMouseClick = false;
            this.btnExport.Size = new System.Drawing.Size(85, 32);
            this.btnExport.TabIndex = 18;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnImport.AnimationFrameDuration = 100;
            this.btnImport.AnimationOnClick = false;
            this.btnImport.AvsRegistrationName = null;
            this.btnImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnImport.Location = new System.Drawing.Point(94, 138);
            this.btnImport.Name = "btnImport";
            this.btnImport.NumberOfAnimationFrames = 10;
            this.btnImport.RepeatKeyboardClick = false;
            this.btnImport.RepeatMouseClick = false;
            this.btnImport.Size = new System.Drawing.Size(85, 32);
            this.btnImport.TabIndex = 19;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            // 
            // btnDuplicate
            // 
            this.btnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDuplicate.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnDuplicate.AnimationFrameDuration = 100;
            this.btnDuplicate.AnimationOnClick = false;
            this.btnDuplicate.AvsRegistrationName = null;
            this.btnDuplicate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnDuplicate.Location = new System.Drawing.Point(185, 138);
            this.btnDuplicate.Name = "btnDuplicate";
            this.btnDuplicate.NumberOfAnimationFrames = 10;
            this.btnDuplicate.RepeatKeyboardClick = false;
            this.btnDuplicate.RepeatMouseClick = false;
            this.btnDuplicate.Size = new System.Drawing.Size(85, 32);
            this.btnDuplicate.TabIndex = 20;
            this.btnDuplicate.Text = "Duplicate";
            this.btnDuplicate.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.btnDelete.AnimationFrameDuration = 100;
            this.btnDelete.AnimationOnClick = false;
            this.btnDelete.AvsRegistrationName = null;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnDelete.Location = new System.Drawing.Point(276, 138);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.NumberOfAnimationFrames = 10;
            this.btnDelete.RepeatKeyboardClick = false;
            this.btnDelete.RepeatMouseClick = false;
            this.btnDelete.Size = new System.Drawing.Size(85, 32);
            this.btnDelete.TabIndex = 21;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // ElementView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnDuplicate);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnRevert);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ElementView";
            this.Size = new System.Drawing.Size(522, 173);
            ((System.ComponentModel.ISupportInitialize)(this.btnRevert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDuplicate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);

        }
        private Kernos.Windows.Controls.XButton btnRevert = null;
        private Kernos.Windows.Controls.XButton btnExport = null;
        private Kernos.Windows.Controls.XButton btnImport = null;
        private Kernos.Windows.Controls.XButton btnDuplicate = null;
        private Kernos.Windows.Controls.XButton btnDelete = null;
        #endregion 
    }
}
