/*
 * Shows candidate files from a DataTable in a read-only, row-select grid and records the one the
 * user picks. A caller fills the grid with FillFileList before showing the dialog and reads
 * SelectedFileName after it closes. On OK, the hidden MatchFileName column of the selected row
 * becomes the result. Cancel, Escape or having no data row selected leave it empty. The grid's
 * header row uses a named style that is created on first use and then reused.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching
{

    /// <summary>
    /// Form to let the user select which file to load if multiple files are found
    /// </summary>
    class FileSelectionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button Btn_OK;
        private Button Btn_Cancel;
        private C1FlexGrid grdFileList;

        /// <summary>
        /// File that the user selects
        /// </summary>
        internal string SelectedFileName { get; private set; } = string.Empty;


        /// <summary>
        /// Constructor
        /// </summary>
        public FileSelectionForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Event handler for key pressed
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">The event arguments</param>
        private void FileSelectionForm_KeyDown( object sender, KeyEventArgs e )
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape even while the
            // grid has focus.
            if ( e.KeyCode == Keys.Escape )
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }


        /// <summary>
        /// Looks up the "columnCaption" style by name and builds it only when absent, so repeated
        /// fills don't add a duplicate style.
        /// </summary>
        private CellStyle GetColumnCaptionStyle( C1FlexGrid grid )
        {
            CellStyle style;
            if ( grid.Styles.Contains( "columnCaption" ) )
            {
                style = grid.Styles[ "columnCaption" ];
            }
            else
            {
                style = grid.Styles.Add( "columnCaption" );
                style.ImageAlign = ImageAlignEnum.CenterCenter;
                style.Font = new System.Drawing.Font( grid.Font, System.Drawing.FontStyle.Regular );
                style.TextAlign = TextAlignEnum.LeftCenter;
                style.Trimming = System.Drawing.StringTrimming.Character;
            }
            return style;
        }

        /// <summary>
        /// Adds a list of file names to the file list
        /// </summary>
        public void FillFileList( DataTable fileNames )
        {
            // Cleared first so that a result from an earlier use of the dialog cannot survive a
            // refill.
            SelectedFileName = "";

            grdFileList.Cols.Fixed = 0;
            grdFileList.Rows.Fixed = 1;

            var style = GetColumnCaptionStyle( grdFileList );

            grdFileList.Rows[ 0 ].Height = 30;
            grdFileList.Rows[ 0 ].Style = style;

            if ( fileNames.Rows.Count > 0 )
            {
                grdFileList.DataSource = fileNames;
                grdFileList.AutoSizeRows();
                Btn_OK.Enabled = true;
            }
            else
            {
                // An empty table is still bound, so old rows are replaced, but OK is disabled
                // because there is nothing to pick.
                grdFileList.DataSource = fileNames;
                Btn_OK.Enabled = false;
            }

            // The column stays in the grid but hidden, because Btn_OK_Click reads the file name
            // from it.
            if ( grdFileList.Cols.Contains( "MatchFileName" ) )
            {
                grdFileList.Cols[ "MatchFileName" ].Visible = false;
            }
        }

        private void Btn_OK_Click( object sender, EventArgs e )
        {
            // Row 0 is the fixed caption row, so only an r1 of 1 or more is a data row. For
            // example, selecting the first file gives r1 = 1.
            if ( grdFileList.Selection.r1 > 0 )
            {
                SelectedFileName = grdFileList.Rows[ grdFileList.Selection.r1 ][ "MatchFileName" ].ToString();
            }
            // Btn_OK also carries DialogResult.OK, so the caller sees OK even when no row was
            // selected and SelectedFileName is still empty.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FileSelectionForm ) );
            Btn_OK = new Button();
            Btn_Cancel = new Button();
            grdFileList = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ( (System.ComponentModel.ISupportInitialize)grdFileList ).BeginInit();
            SuspendLayout();
            // 
            // Btn_OK
            // 
            Btn_OK.AccessibleDescription = null;
            Btn_OK.AccessibleName = null;
            resources.ApplyResources( Btn_OK, "Btn_OK" );
            Btn_OK.BackgroundImage = null;
            Btn_OK.DialogResult = DialogResult.OK;
            Btn_OK.Font = null;
            Btn_OK.Name = "Btn_OK";
            Btn_OK.UseVisualStyleBackColor = true;
            Btn_OK.Click += new EventHandler( Btn_OK_Click );
            // 
            // Btn_Cancel
            // 
            Btn_Cancel.AccessibleDescription = null;
            Btn_Cancel.AccessibleName = null;
            resources.ApplyResources( Btn_Cancel, "Btn_Cancel" );
            Btn_Cancel.BackgroundImage = null;
            Btn_Cancel.DialogResult = DialogResult.Cancel;
            Btn_Cancel.Font = null;
            Btn_Cancel.Name = "Btn_Cancel";
            Btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // grdFileList
            // 
            grdFileList.AccessibleDescription = null;
            grdFileList.AccessibleName = null;
            grdFileList.AllowEditing = false;
            resources.ApplyResources( grdFileList, "grdFileList" );
            grdFileList.AutoClipboard = true;
            grdFileList.BackgroundImage = null;
            grdFileList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            grdFileList.ExtendLastCol = true;
            grdFileList.FocusRect = FocusRectEnum.None;
            grdFileList.Font = null;
            grdFileList.Name = "grdFileList";
            grdFileList.Rows.Count = 9;
            grdFileList.Rows.DefaultSize = 18;
            grdFileList.SelectionMode = SelectionModeEnum.Row;
            grdFileList.ShowCellLabels = true;
            grdFileList.StyleInfo = resources.GetString( "grdFileList.StyleInfo" );
            // 
            // FileSelectionForm
            // 
            AcceptButton = Btn_OK;
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            CancelButton = Btn_Cancel;
            Controls.Add( grdFileList );
            Controls.Add( Btn_Cancel );
            Controls.Add( Btn_OK );
            Font = null;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = null;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FileSelectionForm";
            KeyDown += new KeyEventHandler( FileSelectionForm_KeyDown );
            ( (System.ComponentModel.ISupportInitialize)grdFileList ).EndInit();
            ResumeLayout( false );
        }
    }
}
