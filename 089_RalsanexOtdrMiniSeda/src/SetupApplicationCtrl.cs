/*
 * Binds an application setup object to a user control of check boxes and two drop-down lists, in
 * both directions. The constructor fills the lists with items that pair display text with an enum
 * value. UpdateForm copies the setup's values into the controls, and UpdateSetup writes the
 * controls back into that same object, so a setup must be assigned before UpdateSetup runs. Two
 * buttons pass a data folder to AppModel.SetDataPath, either typed in or picked in a folder
 * browser.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.MiniSeda
{
	public partial class SetupApplicationCtrl : System.Windows.Forms.UserControl
	{
		#region Inner class
		/// <summary>
		/// Combo box item pairing localized text with a length unit; ToString returns the text so
		/// the list shows it, and the enum is read back by casting the selected item.
		/// </summary>
		private class LinkTextWithEnumLengthUnits
		{
			public string name;
			public SetupApplication.LengthUnits lengthUnits;
			public LinkTextWithEnumLengthUnits( string Name, SetupApplication.LengthUnits LengthUnits )
			{ name = Name; lengthUnits = LengthUnits; }
			public override string ToString()
			{ return name; }
		}
		/// <summary>
		/// The same pairing for a fit equation value; no list in this control is filled with it.
		/// </summary>
		public class LinkTextWithEnumFitEquation
		{
			public string name;
			public CDEquationFit fit;
			public LinkTextWithEnumFitEquation( string Name, CDEquationFit Fit )
			{ name = Name; fit = Fit; }
			public override string ToString()
			{ return name; }
		}
		/// <summary>
		/// The same pairing for a DispalyCd value, used by comboBoxDisplayCdValues.
		/// </summary>
		public class LinkTextWithDispalyCd
		{
			public string name;
			public SetupApplication.DispalyCd dispalyCd;
			public LinkTextWithDispalyCd( string Name, SetupApplication.DispalyCd DispalyCd )
			{ name = Name; dispalyCd = DispalyCd; }
			public override string ToString()
			{ return name; }
		}
		#endregion // Inner class

		#region Variables and Properties
		SetupApplication setupApplication;
		public SetupApplication SetupApplication
		{
			get { return setupApplication; }
			set
			{
				// Assigning null stores null but leaves the controls showing the previous values;
				// a non-null value is pushed into the controls at once.
				setupApplication = value;

				if( setupApplication != null )
					UpdateForm();
			}
		}
		#endregion // Variables and Properties

		#region Construction
		public SetupApplicationCtrl()
		{
			InitializeComponent();

			// The units are added in a fixed order, but UpdateForm finds the selection by
			// comparing enum values rather than indexes, so the order only affects what the user
			// sees.
			cmbLengthUnits.Items.Add( new LinkTextWithEnumLengthUnits(Properties.Resources.SetupApplicationUnitMeter, SetupApplication.LengthUnits.meter ) );
			cmbLengthUnits.Items.Add( new LinkTextWithEnumLengthUnits(Properties.Resources.SetupApplicationUnitKilometer, SetupApplication.LengthUnits.kilometer ) );
			cmbLengthUnits.Items.Add( new LinkTextWithEnumLengthUnits(Properties.Resources.SetupApplicationUnitMiles, SetupApplication.LengthUnits.mile ) );
			cmbLengthUnits.Items.Add( new LinkTextWithEnumLengthUnits(Properties.Resources.SetupApplicationUnitFeet, SetupApplication.LengthUnits.feet ) );
			cmbLengthUnits.Items.Add( new LinkTextWithEnumLengthUnits(Properties.Resources.SetupApplicationUnitKiloFeet, SetupApplication.LengthUnits.kilofeet ) );

			this.FillComboBox();
            // The testing group with the data path controls is made visible only when the file
            // named by this resource exists; otherwise it keeps the visibility the designer
            // resources gave it.
            if (System.IO.File.Exists(Properties.Resources.FileMultipleAcquisition))
            { 
                this.groupBoxTesting.Visible = true;
            }
		}
		#endregion // Construction

        #region EventHandlers
        private void btnSetDataPath_Click(object sender, EventArgs e)
        {
            // Empty text is ignored. A failure in SetDataPath is caught here and shown to the
            // user.
            if (txtDataPath.Text != string.Empty)
            {
                try
                {
                    AppModel.SetDataPath(txtDataPath.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        private void btnBrowseDataPath_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the data path unchanged. Unlike btnSetDataPath_Click,
            // no exception from SetDataPath is caught here, so it propagates out of the click
            // handler.
            using (FolderBrowserForm browse = new FolderBrowserForm())
            {
                browse.ShowNewFolderButton = true;
                if (browse.ShowDialog() == DialogResult.OK)
                {
                    AppModel.SetDataPath(browse.SelectedPath);
                }
            }            
        }
        #endregion //EventHandlers

        #region Private Fuctions
		private void FillComboBox()
		{
			// Clearing first means a repeated call yields exactly five entries instead of
			// duplicates.
			comboBoxDisplayCdValues.Items.Clear();
			comboBoxDisplayCdValues.Items.Add( new LinkTextWithDispalyCd(Properties.Resources.SetupAcquisitionDisplayCdMeasuredWavelength, SetupApplication.DispalyCd.MeasuredWavelength));
			comboBoxDisplayCdValues.Items.Add( new LinkTextWithDispalyCd(Properties.Resources.SetupAcquisitionDisplayCdItu50, SetupApplication.DispalyCd.ITU_50));
			comboBoxDisplayCdValues.Items.Add( new LinkTextWithDispalyCd(Properties.Resources.SetupAcquisitionDisplayCdItu100, SetupApplication.DispalyCd.ITU_100));
			comboBoxDisplayCdValues.Items.Add( new LinkTextWithDispalyCd(Properties.Resources.SetupAcquisitionDisplayCdItu200, SetupApplication.DispalyCd.ITU_200));
            comboBoxDisplayCdValues.Items.Add(new LinkTextWithDispalyCd(Properties.Resources.SetupAcquisitionDisplayCdEachNm, SetupApplication.DispalyCd.Each_nm));
			}
        #endregion // Private Fuctions

        #region Public Functions
        /// <summary>
        /// Reads from the stored setupApplication, so it needs that field to be non-null; the
        /// property setter only calls it in that case.
        /// </summary>
        public void UpdateForm()
		{
			ControlsToDisplayValidation();

			checkBoxIso17025.Checked = setupApplication.Iso17025;
			checkBoxSound.Checked = setupApplication.UseSoundSignal;
			checkBoxAutomaticAcquisition.Checked = setupApplication.AutomaticAcquisition;
			checkBoxKeepIntermediateData.Checked = setupApplication.KeepIntermediateData;
			checkBoxShow1310nm.Checked = setupApplication.Show1310;
			checkBoxShowLambda0.Checked = setupApplication.ShowLambda0;
            checkBoxUserAssistedLengthDetection.Checked = setupApplication.UserAssistedLengthDetection;

            // The loop does not stop at the first match, so if two items carried the same value
            // the last one would win. If none matches, the previous selection stays, which on a
            // fresh control means no selection. Example: DisplayCdValues of ITU_100 selects index
            // 2.
            for (int i = 0; i < comboBoxDisplayCdValues.Items.Count; i++)
			{
				if(((LinkTextWithDispalyCd)comboBoxDisplayCdValues.Items[i]).dispalyCd == setupApplication.DisplayCdValues)
				{
					comboBoxDisplayCdValues.SelectedIndex = i;
				}
			}

			for (int i = 0; i < cmbLengthUnits.Items.Count; i++)
			{
				if( ((LinkTextWithEnumLengthUnits)cmbLengthUnits.Items[i]).lengthUnits == setupApplication.LengthUnit )
				{
					cmbLengthUnits.SelectedIndex = i;
				}
			}
		}

        /// <summary>
        /// Sets the check state and whether the user may change it in one call; for example,
        /// (false, true) shows the box ticked but locked.
        /// </summary>
        public void EnableIntermediateDataControl(bool enabled, bool isChecked)
        {
            checkBoxKeepIntermediateData.Checked = isChecked;
            checkBoxKeepIntermediateData.Enabled = enabled;
        }

		private void ControlsToDisplayValidation()
		{
			if (AppModel.Instrument != null)
			{
				bool hasCd = AppModel.Instrument.HasCD;
			}
		}

		/// <summary>
		/// Replaces the stored setup without the null check the property setter makes, so a null
		/// argument throws at the first property read. It then fills the controls the same way as
		/// the parameterless UpdateForm.
		/// </summary>
		public void UpdateForm( SetupApplication application )
		{
			setupApplication = application;
			checkBoxIso17025.Checked = setupApplication.Iso17025;
			checkBoxSound.Checked = setupApplication.UseSoundSignal;
			checkBoxAutomaticAcquisition.Checked = setupApplication.AutomaticAcquisition;
			checkBoxKeepIntermediateData.Checked = setupApplication.KeepIntermediateData;
			checkBoxShow1310nm.Checked = setupApplication.Show1310;
			checkBoxShowLambda0.Checked = setupApplication.ShowLambda0;
            checkBoxUserAssistedLengthDetection.Checked = setupApplication.UserAssistedLengthDetection;

            for (int i = 0; i < comboBoxDisplayCdValues.Items.Count; i++)
			{
				if(((LinkTextWithDispalyCd)comboBoxDisplayCdValues.Items[i]).dispalyCd == setupApplication.DisplayCdValues)
				{
					comboBoxDisplayCdValues.SelectedIndex = i;
				}
			}

			for (int i = 0; i < cmbLengthUnits.Items.Count; i++)
			{
				if( ((LinkTextWithEnumLengthUnits)cmbLengthUnits.Items[i]).lengthUnits == setupApplication.LengthUnit )
				{
					cmbLengthUnits.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Writes into the object UpdateForm read from, so the edits reach the caller only through
		/// that shared reference. Both combo boxes need a selection: a null SelectedItem casts to
		/// null, and reading its field throws NullReferenceException.
		/// </summary>
		public void UpdateSetup()
		{
			setupApplication.Iso17025 = checkBoxIso17025.Checked;
			setupApplication.UseSoundSignal = checkBoxSound.Checked;
			setupApplication.AutomaticAcquisition = checkBoxAutomaticAcquisition.Checked;
			setupApplication.KeepIntermediateData = checkBoxKeepIntermediateData.Checked;
			setupApplication.LengthUnit = ((LinkTextWithEnumLengthUnits)cmbLengthUnits.SelectedItem).lengthUnits;
			setupApplication.Show1310 = checkBoxShow1310nm.Checked;
			setupApplication.ShowLambda0 = checkBoxShowLambda0.Checked;
            setupApplication.UserAssistedLengthDetection = checkBoxUserAssistedLengthDetection.Checked;
            setupApplication.DisplayCdValues = ((LinkTextWithDispalyCd)comboBoxDisplayCdValues.SelectedItem).dispalyCd;
		}
		#endregion // Public Functions

        #region Testing panel
        /// <summary>
        /// Only reveals the testing group; nothing in this handler hides it again.
        /// </summary>
        private void panel1_Click(object sender, System.EventArgs e)
        {
            if (!this.groupBoxTesting.Visible)
            {
                this.groupBoxTesting.Visible = true;
            }
        }
        #endregion Testing panel
    }
}
