namespace Ralsanex.ElvoNix.Pca.Interface.UI {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Change Operator name page that lets the user select the operator name
    /// and applies it through the <see cref="IPCAService"/>.
    /// </summary>
    internal class ChangeOperatorPage : UserControl {

        #region Private Fields

        /// <summary>
        /// The default name if the operator was not found in the operator list.
        /// </summary>
        private const string _DEFAULT_OPERATOR_NAME = "Unknown Operator";
        private DialogResult apply_result = DialogResult.Cancel;

        #endregion

        private IPCAService m_service;

        #region Designer Fields

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbOperatorList;
        private Label lblOperatorName;

        #endregion

        #region Constructors

        public ChangeOperatorPage(IPCAService service) {
            /// Required method for Windows Form Designer support
            InitializeComponent();

            /// Check service argument.
            if (service == null) {
                throw new ApplicationException("Service interface is null");
            }
            m_service = service;

            /// Fill the list of operators in the combobox
            fillOperatorList();

            /// select the current operator in the list
            selectCurrentOperator();

            /// register the event to be used.
            registerEvents();
        }

		#endregion

        #region Public Property

		/// <summary>
		/// Gets the apply result.
		/// </summary>
		/// <value>The apply result.</value>
		public DialogResult ApplyResult {
			get { return apply_result; }
		}

		#endregion

		#region Form Overridden Methods

		/// <summary>
        /// Override the OnHandleDestroyed to unregister all the events that used to be attached with this view.
        /// </summary>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        protected override void OnHandleDestroyed(EventArgs e) {
            /// Unregister the events
            unregisterEvents();

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            btnOK = new Button();
            btnCancel = new Button();
            cmbOperatorList = new ComboBox();
            lblOperatorName = new Label();
            SuspendLayout();
            //
            // btnOK
            //
            btnOK.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btnOK.ForeColor = Color.FromArgb(0, 0, 0);
            btnOK.Location = new Point(117, 92);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(81, 32);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            //
            // btnCancel
            //
            btnCancel.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            btnCancel.ForeColor = Color.FromArgb(0, 0, 0);
            btnCancel.Location = new Point(204, 92);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(81, 32);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            //
            // cmbOperatorList
            //
            cmbOperatorList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOperatorList.ForeColor = Color.FromArgb(0, 0, 0);
            cmbOperatorList.Location = new Point(117, 33);
            cmbOperatorList.Name = "cmbOperatorList";
            cmbOperatorList.Size = new Size(225, 21);
            cmbOperatorList.TabIndex = 3;
            //
            // lblOperatorName
            //
            lblOperatorName.BackColor = SystemColors.Control;
            lblOperatorName.ForeColor = Color.FromArgb(0, 0, 0);
            lblOperatorName.Location = new Point(12, 36);
            lblOperatorName.Name = "lblOperatorName";
            lblOperatorName.Size = new Size(100, 23);
            lblOperatorName.TabIndex = 4;
            lblOperatorName.Text = "Operator Name";
            //
            // ChangeOperatorPage
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(cmbOperatorList);
            Controls.Add(lblOperatorName);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Name = "ChangeOperatorPage";
            Size = new Size(358, 142);
            ResumeLayout(false);
        }

        #endregion

		#region Form Private Methods

		/// <summary>
		/// Clicked on apply changes
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void btnApply_Click(object sender, EventArgs e) {
			m_service.OperatorName = (string)cmbOperatorList.SelectedItem;
			apply_result = DialogResult.OK;
		}

		/// <summary>
		/// Clicked on close form
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void btnCancel_Click(object sender, EventArgs e) {
			DialogResult dr = (apply_result == DialogResult.OK) ?
				apply_result : DialogResult.Cancel;
			close(dr);
		}

		/// <summary>
		/// Clicked on OK
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnOK_Click(object sender, EventArgs e) {
			btnApply_Click(this, e);
			close(DialogResult.OK);
		}

		/// <summary>
        /// Registers the events to be used.
        /// </summary>
        private void registerEvents() {
            /// register  events for BtnApplyChanges button
            btnOK.Click += new EventHandler(btnOK_Click);

            /// register events for BtnCancel button
            btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        private void unregisterEvents() {
            /// Unregister events for BtnApplyChanges button
            btnOK.Click -= btnOK_Click;

            /// Unregister events for BtnCancel button
            btnCancel.Click -= btnCancel_Click;
        }

        /// <summary>
        /// Fills the operator list.
        /// </summary>
        private void fillOperatorList() {
            cmbOperatorList.Items.Clear();

            System.Collections.ObjectModel.Collection<string> list = m_service.OperatorList;
            if (list != null) {
                cmbOperatorList.BeginUpdate();

                /// Add the available operators from the platform
                foreach (string name in m_service.OperatorList) {
                    cmbOperatorList.Items.Add(name);
                }

                ///Adds the default Unknow operator name.
                cmbOperatorList.Items.Insert(0, _DEFAULT_OPERATOR_NAME);

                cmbOperatorList.EndUpdate();

                /// The reference to the operator list is not needed anymore
                list.Clear();
            }
        }

        /// <summary>
        /// Selects the current operator.
        /// </summary>
        private void selectCurrentOperator() {
            if (!string.IsNullOrEmpty(m_service.OperatorName)) {
                /// set as selected the selected operator in the registry.
                cmbOperatorList.SelectedItem = m_service.OperatorName;
            }
            else {

                /// set as selected the first one i.e. the default name.
                if (cmbOperatorList.Items.Count > 0) {
                    cmbOperatorList.SelectedItem = cmbOperatorList.Items[0];
                }
            }
        }

		/// <summary>
		/// Closes the specified dialog the specified result.
		/// </summary>
		/// <param name="dr">The <see cref="DialogResult"/> of the Form.</param>
		private void close(DialogResult dr) {
			Form f = (Parent as Form);
			f.DialogResult = dr;
			if (f != null) {
				f.Close();
			}
		}

		internal string SetSelectedOperatorName(string value) {
			if (cmbOperatorList != null) {
				cmbOperatorList.SelectedItem = value;
			}
			return string.Empty;
		}

        internal string GetSelectedOperatorName() {
            if (cmbOperatorList != null) {
                return (string)cmbOperatorList.SelectedItem;
            }
            return string.Empty;
        }

        #endregion

    }
}
