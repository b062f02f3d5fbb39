using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
	/// <summary>
	/// The Filter control used to filter the OLM related details.
	/// </summary>
	internal partial class OlmFilter : BaseFilter
	{
        private bool txtMinMaxActivated;
		/// <summary>
		/// Constructor
		/// </summary>
		internal OlmFilter()
		{
			this.InitializeComponent();
			this.FillDirectionCombo();
			this.FillParametersCombo();
            this.FillMinOperatorCombo();
            this.FillMaxOperatorCombo();
        }

        /// <summary>
        /// Fills operators in minimum operator combo.
        /// </summary>
        private void FillMinOperatorCombo()
        {
            this.cmbOperator1.Items.Clear();
            this.cmbOperator1.Items.Add(Resources.NONE);
            // Entries are matched by their exact text elsewhere, so these symbols must stay
            // identical to the saved operator settings and to what CheckForCriteria compares
            // against.
            this.cmbOperator1.Items.Add(Convert.ToString("≤"));
            this.cmbOperator1.Items.Add(Convert.ToString("˂"));
        }

        /// <summary>
        /// Fills operators in maximum operator combo.
        /// </summary>
        private void FillMaxOperatorCombo()
        {
            // The upper limit also offers equality and inequality, which the lower limit does not.
            this.cmboperator2.Items.Clear();
            this.cmboperator2.Items.Add(Resources.NONE);
            this.cmboperator2.Items.Add(Convert.ToString("≤"));
            this.cmboperator2.Items.Add(Convert.ToString("˂"));
            this.cmboperator2.Items.Add(Convert.ToString("="));
            this.cmboperator2.Items.Add(Convert.ToString("≠"));
        }

		/// <summary>
		/// Fills parameters in parameter combo.
		/// </summary>
		private void FillParametersCombo()
		{
			this.cmbParameters.Items.Clear();
            // The order matters only for display. Selection is matched by text, not by index.
            this.cmbParameters.Items.Add(Resources.NONE);
			this.cmbParameters.Items.Add(Resources.LinkLoss);
            this.cmbParameters.Items.Add(Resources.LinkLength);
			this.cmbParameters.Items.Add(Resources.LinkORL);
			this.cmbParameters.Items.Add(Resources.ElementSpliceLoss);
			this.cmbParameters.Items.Add(Resources.ElementConnectorLoss);
			this.cmbParameters.Items.Add(Resources.ElementSplitterLoss);
			this.cmbParameters.Items.Add(Resources.ElementConnectorReflectance);
			this.cmbParameters.Items.Add(Resources.ElementSplitterReflectance);
		}

		/// <summary>
		/// Fills directions IE. A->B, B->A etc. in direction combo.
		/// </summary>
		private void FillDirectionCombo()
		{
			this.cmbDirection.Items.Clear();
			// The direction entries other than ALL are plain text compared directly with the
			// grid's direction column and with the literal used in SelectIolmMeasurements.
			this.cmbDirection.Items.Add(Resources.ALL);
			this.cmbDirection.Items.Add(@"A->B");
			this.cmbDirection.Items.Add(@"B->A");
			this.cmbDirection.Items.Add(@"Bidir");
			this.cmbDirection.Items.Add(@"A->B and B->A");
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The operator combos must already have a selection when this runs, since their
            // SelectedItem is read with ToString.
            if (this.cmbParameters.SelectedItem.ToString() != Resources.NONE)
            {
                this.txtminvalue.Enabled = true;
                this.cmbOperator1.Enabled = true;
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = true;
                this.txtmaxValue.Enabled = true;
                // A text box is enabled only when its operator is not None. That keeps the box
                // state tied to the operator even after the parameter changes.
                if (this.cmbOperator1.SelectedItem.ToString() == Resources.NONE)
                {
                    this.txtminvalue.Enabled = false;
                }
                if (this.cmboperator2.SelectedItem.ToString() == Resources.NONE)
                {
                    this.txtmaxValue.Enabled = false;
                }
            }
            else
            {
                this.txtminvalue.Enabled = false;
                this.cmbOperator1.Enabled = false;
                // The parameter combo itself stays enabled in both branches, so None can always be
                // left again.
                this.cmbParameters.Enabled = true;
                this.cmboperator2.Enabled = false;
                this.txtmaxValue.Enabled = false;
            }

            // for distance OTDR values
            if (this.cmbParameters.SelectedItem.ToString() == Resources.LinkLength)
            {
                // Link length shows the application distance unit. All other parameters are shown
                // in dB.
                this.lblUnit.Text = "(" + Convert.ToString(ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit) + ")";
            }
            else
            {
                this.lblUnit.Text = "(dB)";
            }
            SetToolTipOnparameters(cmbParameters, toolTip1);
        }
		
		/// <summary>
		/// Handles the SelectedIndexChanged event of the cmbOperator1 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void cmbOperator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbOperator1.SelectedItem.ToString() == Resources.NONE)
            {
               this.txtminvalue.Enabled = false;
               return;
            }
            this.txtminvalue.Enabled = true;
        }

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cmboperator2 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void cmboperator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmboperator2.SelectedItem.ToString() == Resources.NONE)
            {
                this.txtmaxValue.Enabled = false;
                return;
            }
            this.txtmaxValue.Enabled = true;
        }

        /// <summary>
        /// Handles the Validating event of the txtminvalue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void txtminvalue_Validating(object sender, CancelEventArgs e)
        {
            ValidateMinvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }
        
        /// <summary>
        /// Handles the Validating event of the txtmaxValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void txtmaxValue_Validating(object sender, CancelEventArgs e)
        {
            ValidateMaxvalue(txtminvalue, txtmaxValue, e, EC_MIN_VALUE, EC_MAX_VALUE, cmbParameters.SelectedItem.ToString());
        }

		#region Control event handlers

		/// <summary>
		/// Handles the KeyPress event of the txtvalue control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
		private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
		{
            // Digits, control keys, the culture decimal separator and the negative sign are let
            // through. Control keys are kept so that backspace and clipboard shortcuts still work.
            char National_separator = Convert.ToChar(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            char Negative_Sign = Convert.ToChar(Application.CurrentCulture.NumberFormat.NegativeSign);
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
            && (e.KeyChar != National_separator) && e.KeyChar != Negative_Sign )
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == National_separator
             && (sender as TextBox).Text.IndexOf(National_separator) > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the txtValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtValue_Click(object sender, EventArgs e)
        {
            SelectAll(txtminvalue, txtmaxValue);
        }
        
        /// <summary>
        /// Handles the Enter event of the txtValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtValue_Enter(object sender, EventArgs e)
        {
            SelectAllOnEnter(txtminvalue, txtmaxValue, toolTip1);
        }

        /// <summary>
        /// Handles the MouseHover event of the txtminvalue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtminvalue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMinMOuseHover(txtminvalue, toolTip1);
        }

        /// <summary>
        /// Handles the MouseHover event of the txtmaxValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtmaxValue_MouseHover(object sender, EventArgs e)
        {
            SetToolTipOnMaxMOuseHover(txtmaxValue, toolTip1);
        }

		#endregion
		#region Filter interface methods

		/// <summary>
		/// Updates the UI.
		/// </summary>
		protected internal override void UpdateUI()
		{
			// get application unit set by user
			Unit appUnit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
			double minValue = double.NaN;
			double maxValue = double.NaN;
			// user entered min and max values
			string min = this.txtminvalue.Text;
			string max = this.txtmaxValue.Text;

			// The formatter unit is shared, and GetConvertedValueFromAppUnitForIOlM moves it to
			// km. Setting it back here restores the application unit before any conversion is
			// done.
			OtdrFormatter.CurrentFormatter.DistanceUnit = appUnit;
			string oldUnit = this.lblUnit.Text;
			this.lblUnit.Text = "(" + Convert.ToString(appUnit) + ")";

			// check that selected parameter is non-ambiguous, only link length can get
			// converted while changing the app settings
			if (this.cmbParameters.SelectedItem.ToString() == Resources.LinkLength)
			{
				// Only link length carries a distance unit. The dB parameters keep their values
				// when the application unit changes. oldUnit is the label text with its
				// parentheses, captured before the label is rewritten.
				ConvertValueAccAppUnit(min, max, OtdrFormatter.CurrentFormatter.DistanceUnit, ref minValue, ref maxValue, oldUnit);

				// Text, Tag and the saved setting are given the same converted string so that all
				// three stay in step. A NaN result shows as its ToString form.
				this.txtminvalue.Tag = this.txtminvalue.Text = Settings.Default.iOLMMinvalue = minValue.ToString();
				this.txtmaxValue.Tag = this.txtmaxValue.Text = Settings.Default.iOLMMaxvalue = maxValue.ToString();
			}
		}

		/// <summary>
		/// Select/Deselect the measurement.
		/// </summary>
		/// <param name="flexGrid">The flex grid.</param>
		protected internal override void SelectRecords(C1.Win.C1FlexGrid.C1FlexGrid flexGrid)
		{
			this.SelectIolmMeasurements(flexGrid, this.cmbDirection.SelectedItem.ToString(), Convert.ToDouble(this.txtminvalue.Text), this.cmbOperator1.SelectedItem.ToString(), this.cmbParameters.SelectedItem.ToString(), this.cmboperator2.SelectedItem.ToString(), Convert.ToDouble(this.txtmaxValue.Text));
		}

		/// <summary>
		/// Saves the filter setting.
		/// </summary>
		protected internal override void SaveFilterSetting()
		{
			// Values are stored in English where a mapping exists, so a change of UI language can
			// still restore them. Items without a mapping are stored as displayed.
			Settings.Default.iOLMDirection = GetEnglishFromMultilingual(this.cmbDirection.SelectedItem.ToString());
			Settings.Default.iOLMMinvalue = this.txtminvalue.Text;
			Settings.Default.iOLMMaxvalue = this.txtmaxValue.Text;
			// Text is used here rather than SelectedItem. With the DropDownList style both give
			// the selected entry's text.
			Settings.Default.iOLMparameters = GetEnglishFromMultilingual(this.cmbParameters.Text);
            Settings.Default.iOLMOperator1 = GetEnglishFromMultilingual(this.cmbOperator1.SelectedItem.ToString());
            Settings.Default.iOLMOperator2 = GetEnglishFromMultilingual(this.cmboperator2.SelectedItem.ToString());
			Settings.Default.Save();
		}

		/// <summary>
		/// Applies the filter setting.
		/// </summary>
		protected internal override void ApplyFilterSetting()
		{
			// Operators are selected before the parameter combo. Its SelectedIndexChanged handler
			// reads both operator selections, and a null SelectedItem there would throw on
			// ToString.
			this.cmbDirection.SelectedItem = GetMultilingualFromEnglish(Settings.Default.iOLMDirection);
            this.cmbOperator1.SelectedItem = GetMultilingualFromEnglish(Settings.Default.iOLMOperator1);
            this.cmboperator2.SelectedItem = GetMultilingualFromEnglish(Settings.Default.iOLMOperator2);
            this.txtminvalue.Tag = this.txtminvalue.Text = Settings.Default.iOLMMinvalue;
			this.txtmaxValue.Tag = this.txtmaxValue.Text = Settings.Default.iOLMMaxvalue;
            // Setting SelectedItem to a value not in the list leaves the selection null. The cast
            // then gives null, which differs from NONE, so the box stays enabled.
            if ((string)this.cmbOperator1.SelectedItem == Resources.NONE)
            {
                this.txtminvalue.Enabled = false;
            }
            if ((string)this.cmboperator2.SelectedItem == Resources.NONE)
            {
                this.txtmaxValue.Enabled = false;
            }
            // The parameter goes last, so its handler runs with the operators and values already
            // restored and sets the enabled state and unit label from them.
            this.cmbParameters.Text = GetMultilingualFromEnglish(Settings.Default.iOLMparameters);
			this.Location = new System.Drawing.Point(0, 4);
        }
		#endregion

		/// <summary>
		/// Selects the iolm measurements based on test setting.
		/// </summary>
		/// <param name="flexGrid">The flex grid.</param>
		/// <param name="direction">The direction.</param>
		/// <param name="minValue">The minimum value.</param>
		/// <param name="operator1">The First operator.</param>
		/// <param name="iolmParameter">The iolm parameter.</param>
        /// <param name="operator2">The Second operator.</param>
		/// <param name="maxValue">The maximum value.</param>
		private void SelectIolmMeasurements(C1.Win.C1FlexGrid.C1FlexGrid flexGrid, string direction, double minValue, string operator1, string iolmParameter, string operator2, double maxValue)
		{
			// Rows below the fixed header rows are scanned. A matching row only ever gets column 0
			// set to true. Rows that fail are left as they were, so selections from earlier
			// filters stay in place.
			for (int i = flexGrid.Rows.Fixed; i < flexGrid.Rows.Count; i++)
			{
				C1.Win.C1FlexGrid.Row row = flexGrid.Rows[i];
				// Only iOLM rows are considered. Every other test type is skipped without being
				// touched.
				if ((row["TestType"].ToString() == "iOLM" ||  row["TestType"].ToString() == "iOLM Bidir"))
				{
					bool directionCheck = false;
					if (direction == Resources.ALL)
					{
						directionCheck = true;
					}
					else if (row["direction"].ToString() == direction)
					{
						directionCheck = true;
					}
					else if (direction == "A->B and B->A")
					{
						if (row["direction"].ToString() == "A->B" || row["direction"].ToString() == "B->A")
						{
							directionCheck = true;
						}
					}

					bool criteriaCheck = false;
                    // A missing or wrongly typed FileObjects value leaves criteriaCheck false, so
                    // the row is not selected whatever its direction.
                    System.Collections.Generic.List<MeasurementFile> measurementFiles = row["FileObjects"] as System.Collections.Generic.List<MeasurementFile>;
					if (measurementFiles != null)
					{
						// The loop stops at the first file that meets the criteria, so any matching
						// file in the list selects the row. An empty list leaves it false.
						foreach (MeasurementFile iMeasurementFile in measurementFiles)
						{
							// With no parameter chosen, any row that has at least one file passes
							// the value criterion.
							if (iolmParameter == Resources.NONE)
							{
								criteriaCheck = true;
							}
							else if (iolmParameter == Resources.LinkLoss)
							{
								// Within one file the first link or element that meets the limits
								// settles the result. A null value is skipped rather than counted
								// as a failure.
								System.Collections.Generic.List<IolmLinkDetail> iOlmlinks = iMeasurementFile.iolm_link_details;
								if (iOlmlinks != null)
								{
									foreach (IolmLinkDetail iolmLinkDetail in iOlmlinks)
									{
										if (iolmLinkDetail.LINK_LOSS != null)
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmLinkDetail.LINK_LOSS);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.LinkORL)
							{
								System.Collections.Generic.List<IolmLinkDetail> iOlmlinks = iMeasurementFile.iolm_link_details;
								if (iOlmlinks != null)
								{
									foreach (IolmLinkDetail iolmLinkDetail in iOlmlinks)
									{
										if (iolmLinkDetail.LINK_ORL != null)
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmLinkDetail.LINK_ORL);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.LinkLength)
							{
								System.Collections.Generic.List<IolmLinkLength> iOlmlinkLengths = iMeasurementFile.iolm_link_length;
								if (iOlmlinkLengths != null)
								{
									foreach (IolmLinkLength link_length in iOlmlinkLengths)
									{

										if (link_length.LINK_LENGTH != null)
										{
											double minimumValue;
											double maximumValue;

											// The limits are converted again for every link
											// length, because the typed values are in the
											// application unit and the comparison is made on the
											// km values returned.
											GetConvertedValueFromAppUnitForIOlM(minValue, maxValue, out minimumValue, out maximumValue, iolmParameter);
											criteriaCheck = CheckForCriteria(minimumValue, operator1, operator2, maximumValue, link_length.LINK_LENGTH);                                            
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.ElementSpliceLoss)
							{
								System.Collections.Generic.List<IolmElementDetail> iOlmElementDetails = iMeasurementFile.iolm_element_details;
								if (iOlmElementDetails != null)
								{
									foreach (IolmElementDetail iolmelementDetail in iOlmElementDetails)
									{
										if (iolmelementDetail.LOSS != null && iolmelementDetail.TYPE == "Splice")
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmelementDetail.LOSS);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.ElementConnectorLoss)
							{
								System.Collections.Generic.List<IolmElementDetail> iOlmElementDetails = iMeasurementFile.iolm_element_details;
								if (iOlmElementDetails != null)
								{
									foreach (IolmElementDetail iolmelementDetail in iOlmElementDetails)
									{
										if (iolmelementDetail.LOSS != null && iolmelementDetail.TYPE == "Connector")
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmelementDetail.LOSS);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.ElementSplitterLoss)
							{
								System.Collections.Generic.List<IolmElementDetail> iOlmElementDetails = iMeasurementFile.iolm_element_details;
								if (iOlmElementDetails != null)
								{
									foreach (IolmElementDetail iolmelementDetail in iOlmElementDetails)
									{
										// Splitter types are matched by substring, so any TYPE
										// containing "Splitter" counts. Splice and connector types
										// must match exactly.
										if (iolmelementDetail.LOSS != null && (iolmelementDetail.TYPE).Contains("Splitter"))
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmelementDetail.LOSS);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.ElementConnectorReflectance)
							{
								System.Collections.Generic.List<IolmElementDetail> iOlmElementDetails = iMeasurementFile.iolm_element_details;
								if (iOlmElementDetails != null)
								{
									foreach (IolmElementDetail iolmelementDetail in iOlmElementDetails)
									{
										if (iolmelementDetail.REFLECTANCE != null && iolmelementDetail.TYPE == "Connector")
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmelementDetail.REFLECTANCE);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							else if (iolmParameter == Resources.ElementSplitterReflectance)
							{
								System.Collections.Generic.List<IolmElementDetail> iOlmElementDetails = iMeasurementFile.iolm_element_details;
								if (iOlmElementDetails != null)
								{
									foreach (IolmElementDetail iolmelementDetail in iOlmElementDetails)
									{
										if (iolmelementDetail.REFLECTANCE != null && (iolmelementDetail.TYPE).Contains("Splitter"))
										{
											criteriaCheck = CheckForCriteria(minValue, operator1, operator2, maxValue, iolmelementDetail.REFLECTANCE);
											if (criteriaCheck)
											{
												break;
											}
										}
									}
								}
							}
							if (criteriaCheck)
							{
								break;
							}
						}
					}

					// Both checks must hold. A row that fails is never cleared here.
					if (directionCheck && criteriaCheck)
					{
						row[0] = true;
					}
				}
			}
		}

		private static void GetConvertedValueFromAppUnitForIOlM(double minValue, double maxValue, out double minimumvalue, out double maximumValue, string parameter)
		{
			double minVal = double.NaN;
			double maxVal = double.NaN;
			Unit appUnit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
			// The rounding to 4 decimals in meters happens before formatting, so the km value can
			// hold no finer detail than 0.0001 m.
			minVal = System.Math.Round(Ralsanex.Kernos.Convert.ToUnit(minValue, appUnit, Unit.m), 4);
			maxVal = System.Math.Round(Ralsanex.Kernos.Convert.ToUnit(maxValue, appUnit, Unit.m), 4);
			OtdrFormatter.CurrentFormatter.DistanceUnit = Unit.km;
			var actualMinValue = OtdrFormatter.CurrentFormatter.FormatDistance(minVal, false);
			minimumvalue = Convert.ToDouble(actualMinValue);
			var actualMaxValue = OtdrFormatter.CurrentFormatter.FormatDistance(maxVal, false);
			maximumValue = Convert.ToDouble(actualMaxValue);
		}

		/// <summary>
		/// Gets the multilingual from english.
		/// </summary>
		/// <param name="strValue">The string value.</param>
		/// <returns>translated multilingual string</returns>
		private string GetMultilingualFromEnglish(string strValue)
		{
			// Only All, None and the three link parameters are translated. Directions, operators
			// and element parameters are returned unchanged and must match the combo entries
			// exactly.
			string translatedString = strValue;
			switch (strValue)
			{
				case "All":
					translatedString = Resources.ALL;
					break;
				case "None":
					translatedString = Resources.NONE;
					break;
				case "Link Loss":
					translatedString = Resources.LinkLoss;
					break;
				case "Link Length":
					translatedString = Resources.LinkLength;
					break;
				case "Link ORL":
					translatedString = Resources.LinkORL;
					break;
			}

			return translatedString;
		}

		/// <summary>
		/// Gets the english from multilingual.
		/// </summary>
		/// <param name="strValue">The string value.</param>
		/// <returns>english string</returns>
		private string GetEnglishFromMultilingual(string strValue)
		{
			// This must stay the inverse of GetMultilingualFromEnglish. A value added to one
			// mapping needs the matching entry in the other, or it will not restore.
			string translatedString = strValue;
			if (strValue.Equals(Resources.ALL))
			{
				translatedString = "All";
			}
			else if (strValue.Equals(Resources.NONE))
			{
				translatedString = "None";
			}
			else if (strValue.Equals(Resources.LinkLoss))
			{
				translatedString = "Link Loss";
			}
			else if (strValue.Equals(Resources.LinkLength))
			{
				translatedString = "Link Length";
			}
			else if (strValue.Equals(Resources.LinkORL))
			{
				translatedString = "Link ORL";
			}

			return translatedString;
		}
	}
}
