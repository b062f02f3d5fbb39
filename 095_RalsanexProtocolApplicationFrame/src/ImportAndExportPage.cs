/*
 * Builds a touch-style WinForms page holding three controls in a row along the top: a media combo
 * box, a file-type combo box and a select-all button. Below them sit a checkable two-column file
 * list with a separate scroller, and below that a copy-to media combo box with copy and delete
 * buttons. The constructor creates the controls, adds the list's columns, then applies localized
 * captions. No event handlers are attached here; OnWrapControlsInViewItems instead hands the
 * interactive controls to a factory and publishes the resulting view items through read-only
 * properties, which OnUnwrapControlsFromViewItems sets back to null.
 */
namespace Ralsanex.Protocol.Application.Framework
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using Ralsanex.Kernos.Windows.Controls;
	using System.IO;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Application.UI;

	/// <summary>
	/// Provides a page for importing and exporting files and data.
	/// </summary>
	public class ImportAndExportPage : ApplicationPage, IImportAndExportView, IApplicationViewContent
	{
		#region Private Fields

		private System.ComponentModel.IContainer components;
		private XTouchComboBox m_cbMediaSelector;
		private XTransparentLabel m_lblMediaSelector;
		private XButton m_btnCopy;
		private XTransparentLabel m_lblCopyTo;
		private XTouchComboBox m_cbCopyToMediaSelector;
		private XButton m_btnSelUnselAll;
		/// <summary>
		/// The file list shows check boxes but is not selectable, so checking rows is how items are
		/// marked; its columns are added at runtime, not by the designer.
		/// </summary>
		private XSortableDetailedListView m_lstFiles;
		private XButton m_btnDelete;
		/// <summary>
		/// The scroller sits at x 556, beside the list, with the same 225-pixel height, and is
		/// linked to the list through its ScrollerControl property.
		/// </summary>
		private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_dgcFileNames;
		private XTouchComboBox m_cbFileType;
		private XTransparentLabel m_lblFileType;


		#endregion

		#region Private Methods

		/// <summary>
		/// Creates a new instance of a page that supports the importing and exporting of files and data.
		/// </summary>
		public ImportAndExportPage()
		{
			// Must run first, because the next two calls dereference fields that
			// InitializeComponent creates and would otherwise throw on null.
			InitializeComponent();
			InitializeListViewColumns();
			// Runs after InitializeComponent so the resource texts overwrite the fixed English
			// captions assigned there.
			LoadStrings();
		}

		/// <summary>
		/// Called when [wrap controls in view items].
		/// </summary>
		/// <param name="factory">The factory.</param>
		protected override void OnWrapControlsInViewItems(UI.IApplicationUIFactory factory)
		{
			// Seven controls are wrapped: three buttons, three combo boxes and the file list as a
			// table item; the labels and the scroller are never exposed.
			this.SelectUnselectAllButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnSelUnselAll);
			this.CopyButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnCopy);
			this.DeleteButtonViewItem = factory.CreateXButtonButtonViewItem(m_btnDelete);
			this.MediaSelectorListViewItem = factory.CreateXComboBoxListViewItem(m_cbMediaSelector);
			this.CopyToMediaSelectorListViewItem = factory.CreateXComboBoxListViewItem(m_cbCopyToMediaSelector);
			this.FileTypeListViewItem = factory.CreateXComboBoxListViewItem(m_cbFileType);
			this.FileListViewItem = factory.CreateTableViewItem(m_lstFiles);
		}

		/// <summary>
		///  Called when [unwrap controls from view items].
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
			// After this, every view-item property reads null until the page is wrapped again.
			this.SelectUnselectAllButtonViewItem = null;
			this.CopyButtonViewItem = null;
			this.DeleteButtonViewItem = null;
			this.MediaSelectorListViewItem = null;
			this.CopyToMediaSelectorListViewItem = null;
			this.FileTypeListViewItem = null;
			this.FileListViewItem = null;
		}

		/// <summary>
		/// Loads the strings.
		/// </summary>
		private void LoadStrings()
		{
			m_lblMediaSelector.Text = Properties.LanguageResources.Media;
			m_lblFileType.Text = Properties.LanguageResources.FileType;
			m_btnSelUnselAll.Text = Properties.LanguageResources.SelectUnselectAll;
			m_btnCopy.Text = Properties.LanguageResources.Copy;
			m_btnDelete.Text = Properties.LanguageResources.Delete;
			m_lblCopyTo.Text = Properties.LanguageResources.CopyTo;
		}

		/// <summary>
		/// Add columns to list view
		/// </summary>
		private void InitializeListViewColumns()
		{
			// The second header, though named columnHeaderWidth, is the Format column.
			XColumnHeader columnHeaderFile = new XColumnHeader(Properties.LanguageResources.File);
			XColumnHeader columnHeaderWidth = new XColumnHeader(Properties.LanguageResources.Format);

			// The two widths total 555 pixels, close to the 554-pixel list width set in
			// InitializeComponent.
			columnHeaderFile.Width = 455;
			columnHeaderWidth.Width = 100;

			m_lstFiles.Columns.Add(columnHeaderFile);
			m_lstFiles.Columns.Add(columnHeaderWidth);
			m_lstFiles.ScrollerControl = m_scrollerControl;

			// Indexes 0 and 1 are the File and Format headers, in the order they were added above.
			m_lstFiles.Columns[0].Font = new Font("Tahoma", 9F);
			m_lstFiles.Columns[1].Font = new Font("Tahoma", 9F);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the select unselect all button view item.
		/// </summary>
		/// <value>
		/// The select unselect all button view item.
		/// </value>
		public IButtonViewItem SelectUnselectAllButtonViewItem
		{
			// The setter is private, so only the wrap and unwrap overrides assign these
			// properties.
			get;
			private set;
		}

		/// <summary>
		/// Gets the copy button view item.
		/// </summary>
		/// <value>
		/// The copy button view item.
		/// </value>
		public IButtonViewItem CopyButtonViewItem
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the delete button view item.
		/// </summary>
		/// <value>
		/// The delete button view item.
		/// </value>
		public IButtonViewItem DeleteButtonViewItem
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the media selector list view item.
		/// </summary>
		/// <value>
		/// The media selector list view item.
		/// </value>
		public IListViewItem MediaSelectorListViewItem
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the copy to media selector list view item.
		/// </summary>
		/// <value>
		/// The copy to media selector list view item.
		/// </value>
		public IListViewItem CopyToMediaSelectorListViewItem
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the file type list view item.
		/// </summary>
		/// <value>
		/// The file type list view item.
		/// </value>
		public IListViewItem FileTypeListViewItem
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the file list view item.
		/// </summary>
		/// <value>
		/// The file list view item.
		/// </value>
		public ITableViewItem FileListViewItem
		{
			get;
			private set;
		}

		#endregion

		#region Framework generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose call, not from a finalizer;
			// base.Dispose runs in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnSelUnselAll = new XButton();
			this.m_cbCopyToMediaSelector = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
			this.m_lblCopyTo = new XTransparentLabel();
			this.m_btnCopy = new XButton();
			this.m_cbMediaSelector = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
			this.m_lblMediaSelector = new XTransparentLabel();
			this.m_lstFiles = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
			this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
			this.m_btnDelete = new XButton();
			this.m_dgcFileNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_cbFileType = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
			this.m_lblFileType = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
			this.SuspendLayout();
			// 
			// m_btnSelUnselAll
			// 
			this.m_btnSelUnselAll.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnSelUnselAll.AnimationFrameDuration = 100;
			this.m_btnSelUnselAll.AnimationOnClick = false;
			this.m_btnSelUnselAll.AvsRegistrationName = "m_btnSelUnselAll";
			this.m_btnSelUnselAll.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnSelUnselAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnSelUnselAll.Location = new System.Drawing.Point(496, 8);
			this.m_btnSelUnselAll.Name = "m_btnSelUnselAll";
			this.m_btnSelUnselAll.NumberOfAnimationFrames = 10;
			this.m_btnSelUnselAll.RepeatKeyboardClick = false;
			this.m_btnSelUnselAll.RepeatMouseClick = false;
			this.m_btnSelUnselAll.Size = new System.Drawing.Size(107, 32);
			this.m_btnSelUnselAll.TabIndex = 48;
			this.m_btnSelUnselAll.Text = "(Un)Select All";
			this.m_btnSelUnselAll.UseVisualStyleBackColor = true;
			// 
			// m_cbCopyToMediaSelector
			// 
			this.m_cbCopyToMediaSelector.AvsRegistrationName = "m_cbCopyToMediaSelector";
			this.m_cbCopyToMediaSelector.DropDownHeight = 243;
			this.m_cbCopyToMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbCopyToMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbCopyToMediaSelector.FormattingEnabled = true;
			this.m_cbCopyToMediaSelector.Location = new System.Drawing.Point(67, 285);
			this.m_cbCopyToMediaSelector.Name = "m_cbCopyToMediaSelector";
			this.m_cbCopyToMediaSelector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbCopyToMediaSelector.ReadOnly = false;
			this.m_cbCopyToMediaSelector.Size = new System.Drawing.Size(288, 23);
			this.m_cbCopyToMediaSelector.TabIndex = 47;
			// 
			// m_lblCopyTo
			// 
			this.m_lblCopyTo.AutoSize = true;
			this.m_lblCopyTo.AvsRegistrationName = "m_lblCopyTo";
			this.m_lblCopyTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblCopyTo.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblCopyTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblCopyTo.Location = new System.Drawing.Point(5, 288);
			this.m_lblCopyTo.Name = "m_lblCopyTo";
			this.m_lblCopyTo.Size = new System.Drawing.Size(53, 14);
			this.m_lblCopyTo.TabIndex = 38;
			this.m_lblCopyTo.Text = "Copy To";
			// 
			// m_btnCopy
			// 
			this.m_btnCopy.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnCopy.AnimationFrameDuration = 100;
			this.m_btnCopy.AnimationOnClick = false;
			this.m_btnCopy.AvsRegistrationName = "m_btnCopy";
			this.m_btnCopy.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnCopy.Location = new System.Drawing.Point(382, 279);
			this.m_btnCopy.Name = "m_btnCopy";
			this.m_btnCopy.NumberOfAnimationFrames = 10;
			this.m_btnCopy.RepeatKeyboardClick = false;
			this.m_btnCopy.RepeatMouseClick = false;
			this.m_btnCopy.Size = new System.Drawing.Size(107, 32);
			this.m_btnCopy.TabIndex = 36;
			this.m_btnCopy.Text = "Copy";
			this.m_btnCopy.UseVisualStyleBackColor = true;
			// 
			// m_cbMediaSelector
			// 
			this.m_cbMediaSelector.AvsRegistrationName = "m_cbMediaSelector";
			this.m_cbMediaSelector.DropDownHeight = 243;
			this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbMediaSelector.FormattingEnabled = true;
			this.m_cbMediaSelector.Location = new System.Drawing.Point(67, 14);
			this.m_cbMediaSelector.Name = "m_cbMediaSelector";
			this.m_cbMediaSelector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbMediaSelector.ReadOnly = false;
			this.m_cbMediaSelector.Size = new System.Drawing.Size(171, 23);
			this.m_cbMediaSelector.TabIndex = 29;
			// 
			// m_lblMediaSelector
			// 
			this.m_lblMediaSelector.AutoSize = true;
			this.m_lblMediaSelector.AvsRegistrationName = "XTransparentLabel";
			this.m_lblMediaSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblMediaSelector.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblMediaSelector.Location = new System.Drawing.Point(5, 17);
			this.m_lblMediaSelector.Name = "m_lblMediaSelector";
			this.m_lblMediaSelector.Size = new System.Drawing.Size(38, 14);
			this.m_lblMediaSelector.TabIndex = 26;
			this.m_lblMediaSelector.Text = "Media";
			// 
			// m_lstFiles
			// 
			this.m_lstFiles.AlignmentHeader = System.Drawing.StringAlignment.Near;
			this.m_lstFiles.AlignmentItems = System.Drawing.StringAlignment.Near;
			this.m_lstFiles.AllowKeypadNavigation = true;
			this.m_lstFiles.AutoAlternateRowsBackColor = false;
			this.m_lstFiles.AutoScroll = true;
			this.m_lstFiles.CheckBoxes = true;
			this.m_lstFiles.ColumnHeadersHeight = 30;
			this.m_lstFiles.CursorNavigation = true;
			this.m_lstFiles.DrawEditionArrow = true;
			this.m_lstFiles.ItemHeight = 32;
			this.m_lstFiles.Location = new System.Drawing.Point(5, 46);
			this.m_lstFiles.MultiSelectable = false;
			this.m_lstFiles.Name = "m_lstFiles";
			this.m_lstFiles.ScrollerControl = this.m_scrollerControl;
			this.m_lstFiles.Selectable = false;
			this.m_lstFiles.SelectItemOnMouseMove = false;
			this.m_lstFiles.ShowColumnHeaders = true;
			this.m_lstFiles.Size = new System.Drawing.Size(554, 225);
			this.m_lstFiles.TabIndex = 71;
			this.m_lstFiles.Text = "xSortableDetailedListView1";
			this.m_lstFiles.TimedUpdates = false;
			this.m_lstFiles.UpdatesInterval = 1000;
			// 
			// m_scrollerControl
			// 
			this.m_scrollerControl.AvsRegistrationName = null;
			this.m_scrollerControl.LineScrolling = true;
			this.m_scrollerControl.Location = new System.Drawing.Point(556, 46);
			this.m_scrollerControl.MaxPosition = 0;
			this.m_scrollerControl.Name = "m_scrollerControl";
			this.m_scrollerControl.Size = new System.Drawing.Size(50, 225);
			this.m_scrollerControl.TabIndex = 72;
			this.m_scrollerControl.TabStop = false;
			// 
			// m_btnDelete
			// 
			this.m_btnDelete.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnDelete.AnimationFrameDuration = 100;
			this.m_btnDelete.AnimationOnClick = false;
			this.m_btnDelete.AvsRegistrationName = "m_btnDelete";
			this.m_btnDelete.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnDelete.Location = new System.Drawing.Point(496, 279);
			this.m_btnDelete.Name = "m_btnDelete";
			this.m_btnDelete.NumberOfAnimationFrames = 10;
			this.m_btnDelete.RepeatKeyboardClick = false;
			this.m_btnDelete.RepeatMouseClick = false;
			this.m_btnDelete.Size = new System.Drawing.Size(107, 32);
			this.m_btnDelete.TabIndex = 51;
			this.m_btnDelete.Text = "Delete";
			this.m_btnDelete.UseVisualStyleBackColor = true;
			// 
			// m_dgcFileNames
			// 
			this.m_dgcFileNames.HeaderText = "File Column";
			this.m_dgcFileNames.Name = "m_dgcFileNames";
			this.m_dgcFileNames.ReadOnly = true;
			this.m_dgcFileNames.Width = 550;
			// 
			// m_cbFileType
			// 
			this.m_cbFileType.AvsRegistrationName = "m_cbFileType";
			this.m_cbFileType.DropDownHeight = 243;
			this.m_cbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_cbFileType.FormattingEnabled = true;
			this.m_cbFileType.Location = new System.Drawing.Point(309, 14);
			this.m_cbFileType.Name = "m_cbFileType";
			this.m_cbFileType.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
			this.m_cbFileType.ReadOnly = false;
			this.m_cbFileType.Size = new System.Drawing.Size(161, 23);
			this.m_cbFileType.TabIndex = 74;
			// 
			// m_lblFileType
			// 
			this.m_lblFileType.AutoSize = true;
			this.m_lblFileType.AvsRegistrationName = "m_lblFileType";
			this.m_lblFileType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblFileType.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lblFileType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblFileType.Location = new System.Drawing.Point(247, 17);
			this.m_lblFileType.Name = "m_lblFileType";
			this.m_lblFileType.Size = new System.Drawing.Size(56, 14);
			this.m_lblFileType.TabIndex = 73;
			this.m_lblFileType.Text = "File Type";
			// 
			// ImportAndExportPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_scrollerControl);
			this.Controls.Add(this.m_lstFiles);
			this.Controls.Add(this.m_cbFileType);
			this.Controls.Add(this.m_lblFileType);
			this.Controls.Add(this.m_btnDelete);
			this.Controls.Add(this.m_btnSelUnselAll);
			this.Controls.Add(this.m_cbCopyToMediaSelector);
			this.Controls.Add(this.m_lblCopyTo);
			this.Controls.Add(this.m_btnCopy);
			this.Controls.Add(this.m_cbMediaSelector);
			this.Controls.Add(this.m_lblMediaSelector);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ImportAndExportPage";
			this.Size = new System.Drawing.Size(616, 360);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
