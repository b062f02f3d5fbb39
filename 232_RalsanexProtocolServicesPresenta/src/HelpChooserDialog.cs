/*
 * Shows a modal dialog with one radio button per topic and reports which one was picked. Assigning
 * TopicList removes the radios in the group box, builds new ones and resizes the box and form to
 * fit. Each radio's Tag holds its index, and its CheckedChanged handler copies that index into the
 * value SelectedIndex returns. SelectedIndex can be set only after TopicList, because its setter
 * reads both lists.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Dialog letting the user choose one help topic from a list.
	/// </summary>
	public class HelpChooserDialog : Form
	{
		#region Constants

		/// <summary>
		/// Pixel layout of the generated radios: row i sits at y = 20 + 28 * i, so the third row (i
		/// = 2) is at 76.
		/// </summary>
		private const int POST_LOCATION_X = 20;
		private const int START_LOCATION_Y = 20;
		private const int DELTA_LOCATION_Y = 28;
		private const int RADIO_BUTTON_HEIGHT = 24;

		#endregion

		#region Private members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private SuiGroupBox fraTopic;
		private Ralsanex.Kernos.UI.Controls.Win.XButton btnOk;
		private Ralsanex.Kernos.UI.Controls.Win.XButton btnCancel;
		private System.Windows.Forms.RadioButton optItem0;
		private System.Windows.Forms.Panel panButtons;

		private ArrayList m_topicList = null;
		private ArrayList m_radios = null;
		/// <summary>
		/// Starts at 0, so BuildList checks the first radio unless another index was chosen.
		/// </summary>
		private int m_selectedIndex = 0;

		#endregion

		#region Constructor and destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public HelpChooserDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		public string TextOkButton { get { return btnOk.Text; } set { btnOk.Text = value; } }

		public string TextCancelButton { get { return btnCancel.Text; } set { btnCancel.Text = value; } }

		public string TextTopicGroupBox { get { return fraTopic.Text; } set { fraTopic.Text = value; } }

		/// <summary>
		/// The radios are rebuilt at once, so the list must be complete before it is assigned.
		/// </summary>
		public ArrayList TopicList { get { return m_topicList; } set { m_topicList = value; BuildList(); } }

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set
			{
				// Valid indexes are 0 to Count - 1; for example, -1 and Count both throw.
				if (value < m_topicList.Count && value >= 0)
				{
					m_selectedIndex = value;
					RadioButton radio = m_radios[value] as RadioButton;
					// Checking a radio clears the others in the same group box and raises
					// topic_CheckedChanged, which stores the same index again.
					radio.Checked = true;
				}
				else
					throw new IndexOutOfRangeException();

			}
		}

		public void BuildList()
		{
			this.SuspendLayout();

			// Walks backwards because removing a control shifts later indexes. The designer's
			// placeholder radio is removed too.
			for (int i = fraTopic.Controls.Count - 1; i >= 0; i--)
			{
				Control con = fraTopic.Controls[i];

				// Remove the radios
				if (con.GetType() == typeof(RadioButton))
				{
					fraTopic.Controls.Remove(con);
					con.Dispose();
				}
			}

			// Create the radios
			m_radios = new ArrayList();
			for (int i = 0; i < m_topicList.Count; i++)
			{
				object topic = m_topicList[i];
				string topicText = topic.ToString();

				RadioButton radio = new RadioButton();
				radio.Name = "optTopic" + i.ToString();
				radio.Location = new Point(POST_LOCATION_X, START_LOCATION_Y + DELTA_LOCATION_Y * i);
				radio.Size = new Size(fraTopic.ClientRectangle.Width - POST_LOCATION_X * 2, RADIO_BUTTON_HEIGHT);
				radio.Text = topicText;
				// If m_selectedIndex is not below the new count, no radio starts checked.
				radio.Checked = i == m_selectedIndex;
				radio.TabIndex = i;
				radio.TabStop = true;
				radio.Tag = i;
				radio.FlatStyle = FlatStyle.Flat;

				radio.CheckedChanged += new EventHandler(topic_CheckedChanged);

				fraTopic.Controls.Add(radio);
				m_radios.Add(radio);
			} // for (i)


			int rows = m_topicList.Count;
			// Height taken by the group box frame and caption outside its client area.
			int border = (fraTopic.Height - fraTopic.ClientRectangle.Height);
			// For three topics: 3 * 28 + 40 + border.
			fraTopic.Size = new Size(fraTopic.Width, rows * DELTA_LOCATION_Y + (START_LOCATION_Y * 2) + border);
			// Fits the group box, a 2-pixel gap and the button panel docked at the bottom.
			ClientSize = new Size(ClientSize.Width, 2 + fraTopic.Top + fraTopic.Height + panButtons.Height);


			this.ResumeLayout(true);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			fraTopic = new SuiGroupBox();
			btnOk = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			btnCancel = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			optItem0 = new System.Windows.Forms.RadioButton();
			panButtons = new System.Windows.Forms.Panel();
			fraTopic.SuspendLayout();
			panButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// fraTopic
			// 
			this.fraTopic.Controls.Add(this.optItem0);
			this.fraTopic.Location = new System.Drawing.Point(9, 7);
			this.fraTopic.Name = "fraTopic";
			this.fraTopic.Size = new System.Drawing.Size(356, 58);
			this.fraTopic.TabIndex = 1;
			this.fraTopic.TabStop = false;
			this.fraTopic.Text = "Select a topic";
			// 
			// optItem0
			// 
			this.optItem0.Checked = true;
			this.optItem0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.optItem0.Location = new System.Drawing.Point(20, 20);
			this.optItem0.Name = "optItem0";
			this.optItem0.Size = new System.Drawing.Size(311, 24);
			this.optItem0.TabIndex = 0;
			this.optItem0.TabStop = true;
			this.optItem0.Text = "About the FTB-8100 application";
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.btnOk);
			this.panButtons.Controls.Add(this.btnCancel);
			this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panButtons.Location = new System.Drawing.Point(0, 66);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(375, 47);
			this.panButtons.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnOk.Location = new System.Drawing.Point(196, 11);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 28);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.btnCancel.Location = new System.Drawing.Point(284, 11);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// HelpChooserDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(375, 113);
			this.Controls.Add(this.panButtons);
			this.Controls.Add(this.fraTopic);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpChooserDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Help";
			fraTopic.ResumeLayout(false);
			panButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Event handlers

		private void topic_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			// Unchecking also raises this event, so only the radio that became checked is read.
			if (radio.Checked)
			{
				m_selectedIndex = (int)radio.Tag;
			}
		} // topic_CheckedChanged

		#endregion
	} // class HelpChooserDialog
} // namespace Ralsanex.Protocol.Services.Presentation.UI
