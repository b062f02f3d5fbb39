/*
 * A Windows Forms dialog that shows and edits the local machine's remote desktop setting and the
 * membership of its local "remote desktop users" group. On load it binds the machine through the
 * WinNT directory provider and lists every local user account in a grid. Administrators appear
 * checked, read-only and greyed. Existing remote desktop users appear checked. The
 * fDenyTSConnections registry value selects the radio button. If the current user is not in the
 * administrators group, every control except Cancel is disabled. OK writes the registry value and,
 * only when Allow is selected, adds each editable checked user to the group and removes each
 * unchecked one.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.ApplicationLauncher;



namespace Ralsanex.Kernos.F200ControlPanels
{
	public class RemoteSession : Form
	{
		private static readonly string ADD = "Add";
		private static readonly string ADMINISTRATORS = "administrators";
		/// <summary>
		/// Height forced onto every row each time one of its cells is painted.
		/// </summary>
		private static readonly int DEFAULT_ROW_HEIGHT = 25;
		/// <summary>
		/// Registry value under REGISTRY_KEY_NAME: it is read on load to pick a radio button, and
		/// OK writes 1 for Do not allow or 0 for Allow.
		/// </summary>
		private static readonly string FDENY_TSCONNECTIONS = "fDenyTSConnections";
		private static readonly string GROUP = "group";
		private static readonly string MEMBERS = "members";
		private static readonly string REGISTRY_KEY_NAME = "SYSTEM\\CurrentControlSet\\Control\\Terminal Server";
		private static readonly string REMOTE_DESKTOP_USERS = "remote desktop users";
		private static readonly string REMOVE = "Remove";
		private static readonly string USER = "User";
		/// <summary>
		/// ADsPath prefix; with the machine name appended it binds the local machine's accounts and
		/// groups.
		/// </summary>
		private static readonly string WIN_NT = "WinNT://";

		private IContainer components;
		private Label label1;
		private Ralsanex.Selnerix.Windows.Forms.RadioButton rdoDonotAllow;
		private Ralsanex.Selnerix.Windows.Forms.RadioButton rdoAllow;
		private Label label2;
		private DataGridView dataGridView1;
		private Button btnOk;
		private Button btnCancel;
		private DataGridViewCheckBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;

		/// <summary>
		/// Filled by UpdatefDenyTSConnectionsStatus; btnOk_Click writes from the radio buttons
		/// instead of reading this field.
		/// </summary>
		int intfDenyTSConnections;
		public RemoteSession()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoteSession));
			DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle column1Style = new DataGridViewCellStyle();
			DataGridViewCellStyle column2Style = new DataGridViewCellStyle();
			this.label1 = new Label();
			this.rdoDonotAllow = new Ralsanex.Selnerix.Windows.Forms.RadioButton();
			this.rdoAllow = new Ralsanex.Selnerix.Windows.Forms.RadioButton();
			this.label2 = new Label();
			this.dataGridView1 = new DataGridView();
			this.Column1 = new DataGridViewCheckBoxColumn();
			this.Column2 = new DataGridViewTextBoxColumn();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// rdoDonotAllow
			// 
			this.rdoDonotAllow.AccessibleDescription = null;
			this.rdoDonotAllow.AccessibleName = null;
			resources.ApplyResources(this.rdoDonotAllow, "rdoDonotAllow");
			this.rdoDonotAllow.BackColor = SystemColors.Control;
			this.rdoDonotAllow.BackgroundImage = null;
			this.rdoDonotAllow.Checked = false;
			this.rdoDonotAllow.CheckState = CheckState.Unchecked;
			this.rdoDonotAllow.ForeColor = Color.FromArgb(0, 0, 0);
			this.rdoDonotAllow.Name = "rdoDonotAllow";
			this.rdoDonotAllow.CheckStateChanged += new EventHandler(this.rdoDonotAllow_CheckedChanged);
			this.rdoDonotAllow.KeyDown += new KeyEventHandler(this.rdoDonotAllow_KeyDown);
			// 
			// rdoAllow
			// 
			this.rdoAllow.AccessibleDescription = null;
			this.rdoAllow.AccessibleName = null;
			resources.ApplyResources(this.rdoAllow, "rdoAllow");
			this.rdoAllow.BackColor = SystemColors.Control;
			this.rdoAllow.BackgroundImage = null;
			this.rdoAllow.Checked = true;
			this.rdoAllow.CheckState = CheckState.Checked;
			this.rdoAllow.ForeColor = Color.FromArgb(0, 0, 0);
			this.rdoAllow.Name = "rdoAllow";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AccessibleDescription = null;
			this.dataGridView1.AccessibleName = null;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			alternatingRowsStyle.Font = new Font("Tahoma", 9.75f);
			this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.BackgroundColor = Color.White;
			this.dataGridView1.BackgroundImage = null;
			this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
			this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView1.ColumnHeadersVisible = false;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
				this.Column1,
				this.Column2});
			this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
			this.dataGridView1.Font = null;
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.ShowCellErrors = false;
			this.dataGridView1.ShowCellToolTips = false;
			this.dataGridView1.ShowEditingIcon = false;
			this.dataGridView1.ShowRowErrors = false;
			this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
			this.dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
			// 
			// Column1
			// 
			column1Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			column1Style.Font = new Font("Tahoma", 9.75f);
			column1Style.NullValue = false;
			this.Column1.DefaultCellStyle = column1Style;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.Column1.Resizable = DataGridViewTriState.False;
			// 
			// Column2
			// 
			column2Style.Font = new Font("Tahoma", 9.75f);
			this.Column2.DefaultCellStyle = column2Style;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			// 
			// btnOk
			// 
			this.btnOk.AccessibleDescription = null;
			this.btnOk.AccessibleName = null;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.BackgroundImage = null;
			this.btnOk.Font = null;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// RemoteSession
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.rdoAllow);
			this.Controls.Add(this.rdoDonotAllow);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoteSession";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.RemoteDesktop_Load);
			((ISupportInitialize)this.dataGridView1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// KeyPreview is set, so Escape reaches the form even when a child control has focus, and
		/// the dialog closes without writing anything.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// If any lookup throws, loading stops at that point. Rows not yet added stay missing, and
		/// the stored fDenyTSConnections value still selects Allow or Do not allow.
		/// </summary>
		private void RemoteDesktop_Load(object sender, EventArgs e)
		{
			DirectoryEntry directoryEntry = null;
			DirectoryEntry directoryEntry1 = null;
			DirectoryEntry directoryEntry2 = null;
			try
			{
				directoryEntry = new DirectoryEntry(WIN_NT + Environment.MachineName);
				directoryEntry1 = directoryEntry.Children.Find(ADMINISTRATORS, GROUP);
				// The members call returns an enumerable of member objects; each one is later
				// wrapped in a DirectoryEntry so its Name can be compared.
				object members = directoryEntry1.Invoke(MEMBERS, null);
				directoryEntry2 = directoryEntry.Children.Find(REMOTE_DESKTOP_USERS, GROUP);
				object remoteDesktopMembers = directoryEntry2.Invoke(MEMBERS, null);
				// Runs before the grid is filled, so a non-administrator sees the full list but
				// cannot change it.
				VerifyCurrentUserAdministrator(members);

				int iDataGridViewRowIndex;
				bool isUserAdministrator;
				bool isUserRemoteDesktop;

				foreach (DirectoryEntry child in directoryEntry.Children)
				{
					// The machine's children also include groups and other schema classes; only
					// User entries get a row.
					if (child.SchemaClassName == USER)
					{
						// The row is added first because both lookups write the check box and
						// styles into it by this index.
						iDataGridViewRowIndex = dataGridView1.Rows.Add();
						isUserAdministrator = GetIsUserAdministrator(child, members, iDataGridViewRowIndex);
						isUserRemoteDesktop = GetIsUserRemoteDesktop(child, iDataGridViewRowIndex, remoteDesktopMembers);

						// Without an explicit false the cell value stays null, and the (bool)
						// casts in the click handler and in OK would then throw.
						if (!isUserAdministrator && !isUserRemoteDesktop)
							dataGridView1.Rows[iDataGridViewRowIndex].Cells[0].Value = false;

						dataGridView1.Rows[iDataGridViewRowIndex].Cells[1].Value = child.Name;
					}
				}

				UpdatefDenyTSConnectionsStatus();
			}
			catch { UpdatefDenyTSConnectionsStatus(); }
			finally
			{
				if (directoryEntry != null)
					directoryEntry.Dispose();

				if (directoryEntry1 != null)
					directoryEntry1.Dispose();

				if (directoryEntry2 != null)
					directoryEntry2.Dispose();
			}
		}

		private void VerifyCurrentUserAdministrator(object members)
		{
			try
			{
				string userNameString = WindowsIdentity.GetCurrent().Name;
				string userName = userNameString.Split('\\')[1];
				bool notAdministrator = true;

				foreach (object O in (System.Collections.IEnumerable)members)
				{
					using (DirectoryEntry dirEntry = new DirectoryEntry(O))
					if (dirEntry.Name == userName)
					{
						notAdministrator = false;
						break;
					}
				}

				// notAdministrator stays true when the current user is not in the administrators group.
				// The dialog is then shown but cannot be changed.
				if (notAdministrator)
				{
					this.rdoAllow.Enabled = false;
					this.rdoDonotAllow.Enabled = false;
					this.dataGridView1.Enabled = false;
					this.dataGridView1.BackColor = Color.White;
					this.dataGridView1.ForeColor = Color.DarkGray;
					this.btnOk.Enabled = false;
					this.label1.Enabled = false;
					this.label2.Enabled = false;
				}
			}
			catch { }
		}
		/// <summary>
		/// Scans every group member without stopping early; a match sets the check box to true, and
		/// it never clears a value set earlier.
		/// </summary>
		private bool GetIsUserRemoteDesktop(DirectoryEntry child, int iRowNumber, object remoteDesktopMembers)
		{
			bool isUserRemoteDesktop = false;
			foreach (Object remObject in (System.Collections.IEnumerable)remoteDesktopMembers)
			{
				using (DirectoryEntry remChild = new DirectoryEntry(remObject))

				if (child.Name == remChild.Name)
				{
					dataGridView1.Rows[iRowNumber].Cells[0].Value = true;
					isUserRemoteDesktop = true;
				}
			}

			return isUserRemoteDesktop;
		}
		/// <summary>
		/// Value 0 selects Allow; 1 and any other value, for example 2, select Do not allow.
		/// Checking rdoDonotAllow raises CheckStateChanged, which disables the grid.
		/// </summary>
		private void UpdatefDenyTSConnectionsStatus()
		{
			RegistryInfo.Instance.GetRegistryValues(REGISTRY_KEY_NAME, FDENY_TSCONNECTIONS, out this.intfDenyTSConnections);
			switch (intfDenyTSConnections)
			{
				case 0:
					this.rdoAllow.Checked = true;
					this.rdoAllow.Select();
					break;
				case 1:
					this.rdoDonotAllow.Checked = true;
					this.rdoDonotAllow.Select();
					break;
				default:
					this.rdoDonotAllow.Checked = true;
					this.rdoDonotAllow.Select();
					break;
			}
		}
		/// <summary>
		/// On the first name match, the row is checked and made read-only and greyed, and the loop
		/// stops. The click handler and OK skip read-only rows, so administrators' group membership
		/// is never changed here.
		/// </summary>
		private bool GetIsUserAdministrator(DirectoryEntry child, object members, int iRowNumber)
		{
			bool isUserAdministrator = false;
			foreach (Object memObject in (System.Collections.IEnumerable)members)
			{
				DirectoryEntry memChild = new DirectoryEntry(memObject);
				if (child.Name == memChild.Name)
				{
					dataGridView1.Rows[iRowNumber].Cells[0].Value = true;
					dataGridView1.Rows[iRowNumber].ReadOnly = true;
					dataGridView1.Rows[iRowNumber].Cells[1].Style.BackColor = Color.White;
					dataGridView1.Rows[iRowNumber].Cells[1].Style.ForeColor = Color.DarkGray;
					dataGridView1.Rows[iRowNumber].Cells[1].Style.SelectionBackColor = Color.White;
					dataGridView1.Rows[iRowNumber].Cells[1].Style.SelectionForeColor = Color.DarkGray;
					dataGridView1.Rows[iRowNumber].Cells[0].Style.SelectionBackColor = Color.White;
					dataGridView1.Rows[iRowNumber].Cells[0].Style.SelectionForeColor = Color.DarkGray;
					isUserAdministrator = true;
					memChild.Dispose();
					break;
				}
				memChild.Dispose();
			}

			return isUserAdministrator;
		}
		/// <summary>
		/// Lets a click anywhere on an editable row toggle its check box, not only a click on the
		/// box itself.
		/// </summary>
		private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			// A click on the check box itself is toggled by the grid, whose check box column is editable.
			if (e.ColumnIndex == 0 && dataGridView1[0, e.RowIndex].GetContentBounds(e.RowIndex).Contains(e.Location))
				return;

			if (dataGridView1.Rows[e.RowIndex].Cells[0].ReadOnly == true)
				return;

			// Relies on RemoteDesktop_Load having stored a bool in every row's first cell.
			if ((bool)dataGridView1.Rows[e.RowIndex].Cells[0].Value == true)
				dataGridView1.Rows[e.RowIndex].Cells[0].Value = false;
			else
				dataGridView1.Rows[e.RowIndex].Cells[0].Value = true;
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			// Written whichever option is chosen. Group membership is only touched when Allow is
			// selected; with Do not allow the check boxes are ignored.
			RegistryInfo.Instance.SetRegistryValues(REGISTRY_KEY_NAME, FDENY_TSCONNECTIONS, rdoDonotAllow.Checked ? 1 : 0);

			if (rdoAllow.Checked)
			{
				foreach (DataGridViewRow dgRow in dataGridView1.Rows)
				{
					if (dgRow.Cells[0].ReadOnly == false)
					{
						// Each editable row causes exactly one Add or Remove. Failures are caught
						// inside those helpers, so the loop continues and the dialog still closes.
						if ((bool)dgRow.Cells[0].Value)
							AddToGroup(dgRow.Cells[1].Value.ToString(), REMOTE_DESKTOP_USERS);
						else
							RemoveFromGroup(dgRow.Cells[1].Value.ToString(), REMOTE_DESKTOP_USERS);
					}
				}
			}
			this.Close();
		}
		private void rdoDonotAllow_KeyDown(object sender, KeyEventArgs e)
		{
			// Makes the grid read-only when Do not allow is already checked as a key is pressed;
			// the CheckedChanged handler clears this again when Allow is chosen.
			dataGridView1.ReadOnly = rdoDonotAllow.Checked;
		}
		/// <summary>
		/// Wired to CheckStateChanged, so it also runs when UpdatefDenyTSConnectionsStatus sets the
		/// value in code. The else branch resets ReadOnly, undoing rdoDonotAllow_KeyDown.
		/// </summary>
		private void rdoDonotAllow_CheckedChanged(object sender, EventArgs e)
		{
			if (rdoDonotAllow.Checked == true)
			{
				this.dataGridView1.Enabled = false;
				this.dataGridView1.BackColor = Color.White;
				this.dataGridView1.ForeColor = Color.DarkGray;
				this.label2.Enabled = false;
				this.dataGridView1.DefaultCellStyle.SelectionBackColor = Color.White;
				this.dataGridView1.DefaultCellStyle.SelectionForeColor = Color.DarkGray;
			}
			else
			{
				this.dataGridView1.Enabled = true;
				this.dataGridView1.ReadOnly = false;
				this.dataGridView1.BackColor = Color.White;
				this.dataGridView1.ForeColor = Color.Black;
				this.label2.Enabled = true;
				this.dataGridView1.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
				this.dataGridView1.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			}
		}
		private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if ((e.RowIndex != -1) && (DEFAULT_ROW_HEIGHT != 0))
			{
				dataGridView1.Rows[e.RowIndex].Height = DEFAULT_ROW_HEIGHT;
			}
		}
		/// <summary>
		/// Looks up the user and the group by name under the machine entry, calls Add with the
		/// user's ADsPath and commits. Any exception is dropped, and whichever entries were created
		/// are disposed.
		/// </summary>
		private static void AddToGroup(string userName, string groupName)
		{
			DirectoryEntry localDirectory = null;
			DirectoryEntry userEntry = null;
			DirectoryEntry groupEntry = null;

			try
			{
				localDirectory = new DirectoryEntry(WIN_NT + Environment.MachineName);
				userEntry = localDirectory.Children.Find(userName, USER);
				groupEntry = localDirectory.Children.Find(groupName, GROUP);
				groupEntry.Invoke(ADD, new object[] { userEntry.Path });
				groupEntry.CommitChanges();
			}
			catch { }
			finally
			{
				if (localDirectory != null)
					localDirectory.Dispose();

				if (userEntry != null)
					userEntry.Dispose();

				if (groupEntry != null)
					groupEntry.Dispose();
			}
		}
		/// <summary>
		/// Mirrors AddToGroup, calling Remove with the user's ADsPath; failures are dropped in the
		/// same way.
		/// </summary>
		private static void RemoveFromGroup(string userName, string groupName)
		{
			DirectoryEntry localDirectory = null;
			DirectoryEntry userEntry = null;
			DirectoryEntry groupEntry = null;

			try
			{
				localDirectory = new DirectoryEntry(WIN_NT + Environment.MachineName);
				userEntry = localDirectory.Children.Find(userName, USER);
				groupEntry = localDirectory.Children.Find(groupName, GROUP);
				groupEntry.Invoke(REMOVE, new object[] { userEntry.Path });
				groupEntry.CommitChanges();
			}
			catch { }
			finally
			{
				if (localDirectory != null)
					localDirectory.Dispose();

				if (userEntry != null)
					userEntry.Dispose();

				if (groupEntry != null)
					groupEntry.Dispose();
			}
		}
	}
}
