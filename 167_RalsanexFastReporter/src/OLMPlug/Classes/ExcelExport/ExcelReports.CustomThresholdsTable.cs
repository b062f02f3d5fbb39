/*
 * Fills one DataRow of a custom-thresholds table from a single threshold object. A mapping whose
 * keys are column names drives the work, and only those keys decide what is written. Each key is
 * compared against a fixed set of column names: the wavelength, plus up to ten name/fail-value
 * pairs for each of five named-threshold lists (splice loss, connector loss, reflectance, coupler
 * loss and coupler reflectance). Loss fail values take their decimal count from the current
 * OtdrFormatter's loss setting, and reflectance fail values take theirs from its reflectance
 * setting. Every write goes through AssignOrUpdateDataRowContent with the caller's isUpdateRow
 * flag passed along unchanged, so this code only chooses which text goes to which column key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
	public partial class ExcelReports
	{
		/// <summary>
		/// Walks fieldMapping once and picks a value by item.Key alone. A key that matches none of
		/// the names tested below causes no call, so the row is left as it was for that entry. Each
		/// key string belongs to at most one group, and each group is an if/else-if chain, so one
		/// mapping entry leads to at most one write. When a "Wavelength" key is present,
		/// basicThreshold must really be an OtdrThreshold, because the explicit cast below throws
		/// InvalidCastException for any other BasicThreshold.
		/// </summary>
		private void AddDataInCustomThresholdsTable(Dictionary<string, string> fieldMapping, DataRow dr, string uniqueId, BasicThreshold basicThreshold, bool isUpdateRow)
		{		
			// Each mapping entry is handled on its own. The value chosen for one key never feeds
			// into the handling of another key.
			foreach (KeyValuePair<string, string> item in fieldMapping)
			{
				var splitFieldName = item.Value.Split(".".ToCharArray());
				// The digit count read from the formatter's loss setting is appended to "F" to
				// build a fixed-point format string. If it yields 2, the format is "F2" and a fail
				// value of 0.5 is written as "0.50". ToString with a format string uses the
				// current culture, so the decimal separator follows the thread culture.
				var significantGlobalThresholdLossValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
				// Reflectance precision is kept separate from loss precision so the two kinds of
				// fail columns can show different decimals. If this yields 1, the format is "F1"
				// and a fail value of -45 is written as "-45.0".
				var significantGlobalThresholdReflectanceValue = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

				// The wavelength check is a plain if, not part of any chain below. A "Wavelength"
				// key is therefore handled whatever the five named lists contain, even when all of
				// them are null.
				if (item.Key == "Wavelength")
				{
					// The wavelength text comes entirely from the current formatter's
					// FormatWavelength. This column does not use the loss or reflectance digit
					// counts computed above.
					AssignOrUpdateDataRowContent(dr, item.Key, OtdrFormatter.CurrentFormatter.FormatWavelength(((Ralsanex.Otdr.Threshold.OtdrThreshold)basicThreshold).Wavelength), isUpdateRow);
				}

				// The splice group is skipped entirely when NamedSpliceLoss is null or empty. In
				// that case any CustomSplice key in the mapping produces no write at all. Inside
				// the group, the else-if chain runs at most the first branch whose key and guard
				// both match.
				if (basicThreshold.NamedSpliceLoss != null && basicThreshold.NamedSpliceLoss.Count > 0)
				{
					// Slot 1 is guarded by the Applicable flag of element 0 rather than by a
					// count. The outer Count > 0 test already guarantees that element 0 exists. If
					// the first splice entry is not applicable, neither slot-1 branch matches, so
					// nothing is written for either its name column or its fail column.
					if (item.Key == "CustomSplice1Name" && basicThreshold.NamedSpliceLoss[0].Value.Applicable)
					{
						// The name and the fail value of one entry go to two separate keys. The
						// mapping must hold both CustomSplice1Name and CustomSplice1LossFail to
						// fill both columns.
						if (basicThreshold.NamedSpliceLoss[0].Value.Applicable)
						{
							// The entry's Name string is passed through as it is, with no
							// formatting applied.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[0].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice1LossFail" && basicThreshold.NamedSpliceLoss[0].Value.Applicable)
					{
						if (basicThreshold.NamedSpliceLoss[0].Value.Applicable)
						{
							// The fail threshold is formatted with the loss digit count. For
							// example, a Fail of 0.3 with "F2" becomes "0.30".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[0].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice2Name" && basicThreshold.NamedSpliceLoss.Count > 1)
					{
						// From slot 2 onward, the guard is Count > k-1 for slot k, so index k-1 is
						// read only when it exists. With three splice entries, CustomSplice4Name
						// fails its guard, falls through the rest of the chain and writes nothing.
						if (basicThreshold.NamedSpliceLoss[1].Value.Applicable)
						{
							// Name columns get no placeholder. When the entry is not applicable,
							// the call is left out entirely, whereas the matching fail column
							// below writes "---".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[1].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice2LossFail" && basicThreshold.NamedSpliceLoss.Count > 1)
					{
						if (basicThreshold.NamedSpliceLoss[1].Value.Applicable)
						{
							// An applicable second entry writes its Fail value. For example, 0.25
							// with "F3" becomes "0.250", and the same value with "F1" is rounded
							// to one decimal.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[1].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// When the entry exists but is not applicable, the fail column gets
							// the literal "---" marker instead of a number.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice3Name" && basicThreshold.NamedSpliceLoss.Count > 2)
					{
						if (basicThreshold.NamedSpliceLoss[2].Value.Applicable)
						{
							// Slot 3 reads index 2, which the Count > 2 guard has already shown to
							// be present.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[2].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice3LossFail" && basicThreshold.NamedSpliceLoss.Count > 2)
					{
						if (basicThreshold.NamedSpliceLoss[2].Value.Applicable)
						{
							// The digit count is the same for every splice slot. All ten fail
							// columns in this group therefore show the same number of decimals.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[2].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// The placeholder is written only when the entry exists. A missing
							// entry (Count too small) does not reach this branch, so its cell gets
							// no call at all.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice4Name" && basicThreshold.NamedSpliceLoss.Count > 3)
					{
						if (basicThreshold.NamedSpliceLoss[3].Value.Applicable)
						{
							// Slot 4 holds the name of element 3 only when that element is
							// applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[3].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice4LossFail" && basicThreshold.NamedSpliceLoss.Count > 3)
					{
						if (basicThreshold.NamedSpliceLoss[3].Value.Applicable)
						{
							// The same loss formatting applies here as in slot 1. Changing the
							// formatter's loss setting changes every splice fail column together.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[3].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice5Name" && basicThreshold.NamedSpliceLoss.Count > 4)
					{
						if (basicThreshold.NamedSpliceLoss[4].Value.Applicable)
						{
							// Slot 5 follows the same pattern: its name is written only when
							// element 4 exists and is applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[4].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice5LossFail" && basicThreshold.NamedSpliceLoss.Count > 4)
					{
						if (basicThreshold.NamedSpliceLoss[4].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[4].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice6Name" && basicThreshold.NamedSpliceLoss.Count > 5)
					{
						if (basicThreshold.NamedSpliceLoss[5].Value.Applicable)
						{
							// Slot 6 reads index 5 under its Count > 5 guard.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[5].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice6LossFail" && basicThreshold.NamedSpliceLoss.Count > 5)
					{
						if (basicThreshold.NamedSpliceLoss[5].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[5].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice7Name" && basicThreshold.NamedSpliceLoss.Count > 6)
					{
						if (basicThreshold.NamedSpliceLoss[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[6].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice7LossFail" && basicThreshold.NamedSpliceLoss.Count > 6)
					{
						if (basicThreshold.NamedSpliceLoss[6].Value.Applicable)
						{
							// Slot 7 fail value, formatted with the loss digits, for example 1.2
							// with "F2" gives "1.20".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[6].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice8Name" && basicThreshold.NamedSpliceLoss.Count > 7)
					{
						if (basicThreshold.NamedSpliceLoss[7].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[7].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice8LossFail" && basicThreshold.NamedSpliceLoss.Count > 7)
					{
						if (basicThreshold.NamedSpliceLoss[7].Value.Applicable)
						{
							// Slot 8 reads index 7. A list of exactly eight entries still fills
							// this slot, because Count > 7 holds.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[7].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice9Name" && basicThreshold.NamedSpliceLoss.Count > 8)
					{
						if (basicThreshold.NamedSpliceLoss[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[8].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice9LossFail" && basicThreshold.NamedSpliceLoss.Count > 8)
					{
						if (basicThreshold.NamedSpliceLoss[8].Value.Applicable)
						{
							// Slot 9 reads index 8, using the same formatting and placeholder rule
							// as the other slots.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[8].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice10Name" && basicThreshold.NamedSpliceLoss.Count > 9)
					{
						if (basicThreshold.NamedSpliceLoss[9].Value.Applicable)
						{
							// Slot 10 is the last one tested. Splice entries at index 10 or later
							// are never matched by any key, so they never reach the row.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[9].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomSplice10LossFail" && basicThreshold.NamedSpliceLoss.Count > 9)
					{
						if (basicThreshold.NamedSpliceLoss[9].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedSpliceLoss[9].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// The last splice placeholder. After this branch the chain ends, so
							// any other CustomSplice key (for example one numbered 11) is ignored.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
				}

				// The connector group mirrors the splice group. It is skipped when
				// NamedConnectorLoss is null or empty, it has ten name/LossFail pairs, and its
				// fail values use the loss digit count.
				if (basicThreshold.NamedConnectorLoss != null && basicThreshold.NamedConnectorLoss.Count > 0)
				{
					// As with splices, slot 1 depends on element 0 being applicable. An
					// inapplicable first connector produces no write for either of its two keys.
					if (item.Key == "CustomConnector1Name" && basicThreshold.NamedConnectorLoss[0].Value.Applicable)
					{
						if (basicThreshold.NamedConnectorLoss[0].Value.Applicable)
						{
							// The connector name is copied unchanged into the column named by the
							// key.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[0].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector1LossFail" && basicThreshold.NamedConnectorLoss[0].Value.Applicable)
					{
						if (basicThreshold.NamedConnectorLoss[0].Value.Applicable)
						{
							// The connector loss fail value uses the same loss precision as the
							// splice columns, for example 0.75 with "F2" gives "0.75".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[0].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector2Name" && basicThreshold.NamedConnectorLoss.Count > 1)
					{
						// Slot 2 needs at least two connector entries. With one entry, this key
						// falls through and writes nothing.
						if (basicThreshold.NamedConnectorLoss[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[1].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector2LossFail" && basicThreshold.NamedConnectorLoss.Count > 1)
					{
						if (basicThreshold.NamedConnectorLoss[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[1].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// The "---" marker for an existing but inapplicable second connector.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector3Name" && basicThreshold.NamedConnectorLoss.Count > 2)
					{
						if (basicThreshold.NamedConnectorLoss[2].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[2].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector3LossFail" && basicThreshold.NamedConnectorLoss.Count > 2)
					{
						if (basicThreshold.NamedConnectorLoss[2].Value.Applicable)
						{
							// Connector slot 3 reads index 2 once Count > 2 holds.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[2].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector4Name" && basicThreshold.NamedConnectorLoss.Count > 3)
					{
						if (basicThreshold.NamedConnectorLoss[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[3].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector4LossFail" && basicThreshold.NamedConnectorLoss.Count > 3)
					{
						if (basicThreshold.NamedConnectorLoss[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[3].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector5Name" && basicThreshold.NamedConnectorLoss.Count > 4)
					{
						if (basicThreshold.NamedConnectorLoss[4].Value.Applicable)
						{
							// Connector slot 5 name, written only when element 4 is applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[4].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector5LossFail" && basicThreshold.NamedConnectorLoss.Count > 4)
					{
						if (basicThreshold.NamedConnectorLoss[4].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[4].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector6Name" && basicThreshold.NamedConnectorLoss.Count > 5)
					{
						if (basicThreshold.NamedConnectorLoss[5].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[5].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector6LossFail" && basicThreshold.NamedConnectorLoss.Count > 5)
					{
						if (basicThreshold.NamedConnectorLoss[5].Value.Applicable)
						{
							// Connector slot 6 fail value, formatted with the loss digits.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[5].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector7Name" && basicThreshold.NamedConnectorLoss.Count > 6)
					{
						if (basicThreshold.NamedConnectorLoss[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[6].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector7LossFail" && basicThreshold.NamedConnectorLoss.Count > 6)
					{
						if (basicThreshold.NamedConnectorLoss[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[6].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector8Name" && basicThreshold.NamedConnectorLoss.Count > 7)
					{
						if (basicThreshold.NamedConnectorLoss[7].Value.Applicable)
						{
							// Connector slot 8 reads index 7.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[7].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector8LossFail" && basicThreshold.NamedConnectorLoss.Count > 7)
					{
						if (basicThreshold.NamedConnectorLoss[7].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[7].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector9Name" && basicThreshold.NamedConnectorLoss.Count > 8)
					{
						if (basicThreshold.NamedConnectorLoss[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[8].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector9LossFail" && basicThreshold.NamedConnectorLoss.Count > 8)
					{
						if (basicThreshold.NamedConnectorLoss[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[8].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector10Name" && basicThreshold.NamedConnectorLoss.Count > 9)
					{
						if (basicThreshold.NamedConnectorLoss[9].Value.Applicable)
						{
							// Connector slot 10 is the last one. Connector entries beyond index 9
							// are never exported.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[9].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomConnector10LossFail" && basicThreshold.NamedConnectorLoss.Count > 9)
					{
						if (basicThreshold.NamedConnectorLoss[9].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedConnectorLoss[9].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// The final connector placeholder. Keys outside the ten tested names
							// fall out of the chain without a write.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
				}

				// The reflectance group uses "Fail" rather than "LossFail" as its key suffix, and
				// it formats with the reflectance digit count. It is skipped when NamedReflectance
				// is null or empty.
				if (basicThreshold.NamedReflectance != null && basicThreshold.NamedReflectance.Count > 0)
				{
					// Slot 1 is again guarded by the applicability of element 0, so an
					// inapplicable first reflectance entry writes nothing for either of its keys.
					if (item.Key == "CustomReflectance1Name" && basicThreshold.NamedReflectance[0].Value.Applicable)
					{
						if (basicThreshold.NamedReflectance[0].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[0].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance1Fail" && basicThreshold.NamedReflectance[0].Value.Applicable)
					{
						if (basicThreshold.NamedReflectance[0].Value.Applicable)
						{
							// Reflectance fail values use the reflectance precision. For example,
							// -40 with "F1" is written as "-40.0", and a negative sign carries
							// through the formatting unchanged.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[0].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance2Name" && basicThreshold.NamedReflectance.Count > 1)
					{
						// Reflectance slot 2 needs at least two entries; otherwise the key matches
						// nothing.
						if (basicThreshold.NamedReflectance[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[1].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance2Fail" && basicThreshold.NamedReflectance.Count > 1)
					{
						if (basicThreshold.NamedReflectance[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[1].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							// The "---" marker for an existing second reflectance entry that is
							// not applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance3Name" && basicThreshold.NamedReflectance.Count > 2)
					{
						if (basicThreshold.NamedReflectance[2].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[2].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance3Fail" && basicThreshold.NamedReflectance.Count > 2)
					{
						if (basicThreshold.NamedReflectance[2].Value.Applicable)
						{
							// Reflectance slot 3 fail value, using the same reflectance digits as
							// every slot in this group.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[2].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance4Name" && basicThreshold.NamedReflectance.Count > 3)
					{
						if (basicThreshold.NamedReflectance[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[3].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance4Fail" && basicThreshold.NamedReflectance.Count > 3)
					{
						if (basicThreshold.NamedReflectance[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[3].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance5Name" && basicThreshold.NamedReflectance.Count > 4)
					{
						if (basicThreshold.NamedReflectance[4].Value.Applicable)
						{
							// Reflectance slot 5 name, written only when element 4 exists and is
							// applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[4].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance5Fail" && basicThreshold.NamedReflectance.Count > 4)
					{
						if (basicThreshold.NamedReflectance[4].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[4].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance6Name" && basicThreshold.NamedReflectance.Count > 5)
					{
						if (basicThreshold.NamedReflectance[5].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[5].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance6Fail" && basicThreshold.NamedReflectance.Count > 5)
					{
						if (basicThreshold.NamedReflectance[5].Value.Applicable)
						{
							// Reflectance slot 6 reads index 5.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[5].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance7Name" && basicThreshold.NamedReflectance.Count > 6)
					{
						if (basicThreshold.NamedReflectance[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[6].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance7Fail" && basicThreshold.NamedReflectance.Count > 6)
					{
						if (basicThreshold.NamedReflectance[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[6].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance8Name" && basicThreshold.NamedReflectance.Count > 7)
					{
						if (basicThreshold.NamedReflectance[7].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[7].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance8Fail" && basicThreshold.NamedReflectance.Count > 7)
					{
						if (basicThreshold.NamedReflectance[7].Value.Applicable)
						{
							// Reflectance slot 8 fail value. For example, -55.5 with "F2" becomes
							// "-55.50".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[7].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance9Name" && basicThreshold.NamedReflectance.Count > 8)
					{
						if (basicThreshold.NamedReflectance[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[8].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance9Fail" && basicThreshold.NamedReflectance.Count > 8)
					{
						if (basicThreshold.NamedReflectance[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[8].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance10Name" && basicThreshold.NamedReflectance.Count > 9)
					{
						if (basicThreshold.NamedReflectance[9].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[9].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomReflectance10Fail" && basicThreshold.NamedReflectance.Count > 9)
					{
						if (basicThreshold.NamedReflectance[9].Value.Applicable)
						{
							// Reflectance slot 10 is the last one. Reflectance entries at index 10
							// or later are ignored.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedReflectance[9].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
				}

				// The coupler-loss group returns to the "LossFail" suffix and the loss digit
				// count. It is skipped when NamedCouplerLoss is null or empty.
				if (basicThreshold.NamedCouplerLoss != null && basicThreshold.NamedCouplerLoss.Count > 0)
				{
					// Key comparison is exact string equality, so "CustomCoupler1Name" never
					// matches "CustomCouplerReflectance1Name" in the last group, even though they
					// share a prefix.
					if (item.Key == "CustomCoupler1Name" && basicThreshold.NamedCouplerLoss[0].Value.Applicable)
					{
						if (basicThreshold.NamedCouplerLoss[0].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[0].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler1LossFail" && basicThreshold.NamedCouplerLoss[0].Value.Applicable)
					{
						if (basicThreshold.NamedCouplerLoss[0].Value.Applicable)
						{
							// The coupler loss fail value uses the loss precision. For example,
							// 3.5 with "F2" gives "3.50".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[0].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler2Name" && basicThreshold.NamedCouplerLoss.Count > 1)
					{
						// Coupler slot 2 needs at least two coupler-loss entries.
						if (basicThreshold.NamedCouplerLoss[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[1].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler2LossFail" && basicThreshold.NamedCouplerLoss.Count > 1)
					{
						if (basicThreshold.NamedCouplerLoss[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[1].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							// The "---" marker for an existing second coupler entry that is not
							// applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler3Name" && basicThreshold.NamedCouplerLoss.Count > 2)
					{
						if (basicThreshold.NamedCouplerLoss[2].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[2].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler3LossFail" && basicThreshold.NamedCouplerLoss.Count > 2)
					{
						if (basicThreshold.NamedCouplerLoss[2].Value.Applicable)
						{
							// Coupler slot 3 fail value, read from index 2.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[2].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler4Name" && basicThreshold.NamedCouplerLoss.Count > 3)
					{
						if (basicThreshold.NamedCouplerLoss[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[3].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler4LossFail" && basicThreshold.NamedCouplerLoss.Count > 3)
					{
						if (basicThreshold.NamedCouplerLoss[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[3].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler5Name" && basicThreshold.NamedCouplerLoss.Count > 4)
					{
						if (basicThreshold.NamedCouplerLoss[4].Value.Applicable)
						{
							// Coupler slot 5 name, taken from element 4 when it is applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[4].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler5LossFail" && basicThreshold.NamedCouplerLoss.Count > 4)
					{
						if (basicThreshold.NamedCouplerLoss[4].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[4].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler6Name" && basicThreshold.NamedCouplerLoss.Count > 5)
					{
						if (basicThreshold.NamedCouplerLoss[5].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[5].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler6LossFail" && basicThreshold.NamedCouplerLoss.Count > 5)
					{
						if (basicThreshold.NamedCouplerLoss[5].Value.Applicable)
						{
							// Coupler slot 6 fail value, using the same loss formatting as the
							// splice and connector groups.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[5].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler7Name" && basicThreshold.NamedCouplerLoss.Count > 6)
					{
						if (basicThreshold.NamedCouplerLoss[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[6].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler7LossFail" && basicThreshold.NamedCouplerLoss.Count > 6)
					{
						if (basicThreshold.NamedCouplerLoss[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[6].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler8Name" && basicThreshold.NamedCouplerLoss.Count > 7)
					{
						if (basicThreshold.NamedCouplerLoss[7].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[7].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler8LossFail" && basicThreshold.NamedCouplerLoss.Count > 7)
					{
						if (basicThreshold.NamedCouplerLoss[7].Value.Applicable)
						{
							// Coupler slot 8 reads index 7 under its Count > 7 guard.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[7].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler9Name" && basicThreshold.NamedCouplerLoss.Count > 8)
					{
						if (basicThreshold.NamedCouplerLoss[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[8].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler9LossFail" && basicThreshold.NamedCouplerLoss.Count > 8)
					{
						if (basicThreshold.NamedCouplerLoss[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[8].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler10Name" && basicThreshold.NamedCouplerLoss.Count > 9)
					{
						if (basicThreshold.NamedCouplerLoss[9].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[9].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCoupler10LossFail" && basicThreshold.NamedCouplerLoss.Count > 9)
					{
						if (basicThreshold.NamedCouplerLoss[9].Value.Applicable)
						{
							// Coupler slot 10 is the last one. Coupler-loss entries beyond index 9
							// are never written.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerLoss[9].Value.Fail.ToString("F" + significantGlobalThresholdLossValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
				}

				// The coupler-reflectance group is the last group. It uses the "Fail" suffix with
				// the reflectance digit count and is skipped when NamedCouplerReflectance is null
				// or empty.
				if (basicThreshold.NamedCouplerReflectance != null && basicThreshold.NamedCouplerReflectance.Count > 0)
				{
					// Slot 1 is guarded by element 0's Applicable flag, so an inapplicable first
					// entry writes nothing for its name or fail key.
					if (item.Key == "CustomCouplerReflectance1Name" && basicThreshold.NamedCouplerReflectance[0].Value.Applicable)
					{
						if (basicThreshold.NamedCouplerReflectance[0].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[0].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance1Fail" && basicThreshold.NamedCouplerReflectance[0].Value.Applicable)
					{
						if (basicThreshold.NamedCouplerReflectance[0].Value.Applicable)
						{
							// The coupler reflectance fail value uses the reflectance precision.
							// For example, -30 with "F1" gives "-30.0".
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[0].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance2Name" && basicThreshold.NamedCouplerReflectance.Count > 1)
					{
						// Coupler-reflectance slot 2 needs two or more entries.
						if (basicThreshold.NamedCouplerReflectance[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[1].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance2Fail" && basicThreshold.NamedCouplerReflectance.Count > 1)
					{
						if (basicThreshold.NamedCouplerReflectance[1].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[1].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							// The "---" marker for an existing second coupler-reflectance entry
							// that is not applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance3Name" && basicThreshold.NamedCouplerReflectance.Count > 2)
					{
						if (basicThreshold.NamedCouplerReflectance[2].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[2].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance3Fail" && basicThreshold.NamedCouplerReflectance.Count > 2)
					{
						if (basicThreshold.NamedCouplerReflectance[2].Value.Applicable)
						{
							// Coupler-reflectance slot 3 fail value, read from index 2.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[2].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance4Name" && basicThreshold.NamedCouplerReflectance.Count > 3)
					{
						if (basicThreshold.NamedCouplerReflectance[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[3].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance4Fail" && basicThreshold.NamedCouplerReflectance.Count > 3)
					{
						if (basicThreshold.NamedCouplerReflectance[3].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[3].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance5Name" && basicThreshold.NamedCouplerReflectance.Count > 4)
					{
						if (basicThreshold.NamedCouplerReflectance[4].Value.Applicable)
						{
							// Coupler-reflectance slot 5 name, written only when element 4 is
							// applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[4].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance5Fail" && basicThreshold.NamedCouplerReflectance.Count > 4)
					{
						if (basicThreshold.NamedCouplerReflectance[4].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[4].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance6Name" && basicThreshold.NamedCouplerReflectance.Count > 5)
					{
						if (basicThreshold.NamedCouplerReflectance[5].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[5].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance6Fail" && basicThreshold.NamedCouplerReflectance.Count > 5)
					{
						if (basicThreshold.NamedCouplerReflectance[5].Value.Applicable)
						{
							// Coupler-reflectance slot 6 reads index 5.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[5].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance7Name" && basicThreshold.NamedCouplerReflectance.Count > 6)
					{
						if (basicThreshold.NamedCouplerReflectance[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[6].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance7Fail" && basicThreshold.NamedCouplerReflectance.Count > 6)
					{
						if (basicThreshold.NamedCouplerReflectance[6].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[6].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance8Name" && basicThreshold.NamedCouplerReflectance.Count > 7)
					{
						if (basicThreshold.NamedCouplerReflectance[7].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[7].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance8Fail" && basicThreshold.NamedCouplerReflectance.Count > 7)
					{
						if (basicThreshold.NamedCouplerReflectance[7].Value.Applicable)
						{
							// Coupler-reflectance slot 8 fail value, formatted like the other
							// reflectance columns.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[7].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance9Name" && basicThreshold.NamedCouplerReflectance.Count > 8)
					{
						if (basicThreshold.NamedCouplerReflectance[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[8].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance9Fail" && basicThreshold.NamedCouplerReflectance.Count > 8)
					{
						if (basicThreshold.NamedCouplerReflectance[8].Value.Applicable)
						{
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[8].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance10Name" && basicThreshold.NamedCouplerReflectance.Count > 9)
					{
						if (basicThreshold.NamedCouplerReflectance[9].Value.Applicable)
						{
							// Coupler-reflectance slot 10 name, the last name column this method
							// can fill.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[9].Name, isUpdateRow);
						}
					}
					else if (item.Key == "CustomCouplerReflectance10Fail" && basicThreshold.NamedCouplerReflectance.Count > 9)
					{
						if (basicThreshold.NamedCouplerReflectance[9].Value.Applicable)
						{
							// The last fail column. After this branch the loop moves to the next
							// mapping entry, and once all entries are processed the method returns
							// without any further change to the row.
							AssignOrUpdateDataRowContent(dr, item.Key, basicThreshold.NamedCouplerReflectance[9].Value.Fail.ToString("F" + significantGlobalThresholdReflectanceValue), isUpdateRow);
						}
						else
						{
							// The placeholder for an existing tenth coupler-reflectance entry that
							// is not applicable.
							AssignOrUpdateDataRowContent(dr, item.Key, "---", isUpdateRow);
						}
					}

				}
			}
		}
	}
}
