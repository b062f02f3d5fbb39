/*
 * Keeps an OLM job validator's threshold collection in step with custom link elements: inline
 * connectors, general splices, couplers, splitters and unbalanced splitters. Each element's
 * thresholds are named as a resource key, then ';', then the element name, and GetReflectanceName
 * builds the loss and reflectance names that UpdateCustomElementInfo looks for. For each
 * wavelength that lacks the element's loss item, UpdateCustomElementInfo fetches template items,
 * stamps them with that wavelength and adds renamed copies through FillThresholdCollection, which
 * also drops items stored under the element's old type or name.
 * RemoveThresholdsForRemovedCustomElements strips a removed element's items and then prunes loss
 * or reflectance kinds left without their partner.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
	using Ralsanex.FastReporter.ContractLayer;
	using Ralsanex.FastReporter.iOLM.Properties;
	using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
	using Ralsanex.FastReporter.OLMPlug.Classes.UI;
	using Ralsanex.FastReporter.OtdrOlm;
	using Ralsanex.Olm;
	using Ralsanex.Olm.Settings;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;

	internal partial class JobValidatorOlmTab : UserControl
	{
		/// <summary>
		/// Strips every threshold whose name ends with ';' and the element name, then removes half-pairs:
		/// loss and reflectance limits for couplers, splitters and unbalanced splitters survive
		/// only together, so a lone partner left behind is dropped too. Matching uses the ';'
		/// separated element-name suffix, so only this element's thresholds are removed.
		/// </summary>
		private void RemoveThresholdsForRemovedCustomElements(string customElementName, ThresholdItemCollection elementThresholds)
		{
			// The loop walks a ToList snapshot, so removing from elementThresholds does not alter
			// the sequence being enumerated; every removal loop below uses the same pattern.
			foreach (ThresholdItem thrshold in elementThresholds.ToList().FindAll((ThresholdItem item) => item.Name.EndsWith(";" + customElementName)))
			{
				elementThresholds.Remove(thrshold);
			}

			// The pair checks use Contains on the resource key, so they see every element's
			// thresholds of that kind, not just this element's. If no coupler reflectance remains
			// anywhere, all coupler loss items go; the reverse case is handled last.
			if (!elementThresholds.Any((ThresholdItem item) => item.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE)))
			{
				foreach (ThresholdItem thresholdItem in elementThresholds.ToList().FindAll(x => x.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS)))
				{
					elementThresholds.Remove(thresholdItem);
				}
			}

			// With no splitter loss left, splitter reflectance items are kept only while some
			// coupler reflectance item exists, and disabled ones are then switched on with the
			// default splitter reflectance in dB. Otherwise every splitter reflectance item is
			// removed. Example: removing splitter S1 leaves only disabled splitter reflectance
			// items and a coupler reflectance exists, so those items become enabled with the
			// default.
			if (!elementThresholds.Any(x => x.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS)))
			{
				DefaultValues values = new DefaultValues();
				var splitterReflectThresholds = elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE));
				if (elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE)).Count > 0)
				{
					// Comparing the text of IsApply.Value with "False" selects only disabled
					// items; enabled ones keep their fail value.
					foreach (var thresholdToEdit in splitterReflectThresholds.Where(item => item.IsApply.Value.ToString() == "False"))
					{
						thresholdToEdit.FailValue.Value = values.DefaultSplitterReflectance;
						thresholdToEdit.FailValue.Unit = "dB";
						thresholdToEdit.IsApply.Value = true;
					}
				}
				else
				{
					foreach (ThresholdItem threshold in splitterReflectThresholds)
					{
						elementThresholds.Remove(threshold);
					}
				}
			}

			// Runs after the block above, so a splitter loss that outlived its reflectance partner
			// is removed here.
			if (!elementThresholds.Any(x => x.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE)))
			{
				foreach (ThresholdItem threshold in elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS)))
				{
					elementThresholds.Remove(threshold);
				}
			}

			// Unbalanced loss and reflectance are pruned in both directions: first a loss without
			// any reflectance, then a reflectance without any loss.
			if (!elementThresholds.Any(x => x.Name.Contains(Resources.UnbalancedThresholdReflectance)))
			{
				foreach (ThresholdItem thresholdItem in elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.UnbalancedLossThreshold)))
				{
					elementThresholds.Remove(thresholdItem);
				}
			}

			if (!elementThresholds.Any(x => x.Name.Contains(Resources.UnbalancedLossThreshold)))
			{
				foreach (ThresholdItem thresholdItem in elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.UnbalancedThresholdReflectance)))
				{
					elementThresholds.Remove(thresholdItem);
				}
			}

			// Completes the coupler pairing started at the top: reflectance items left without any
			// coupler loss are removed.
			if (!elementThresholds.Any(x => x.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS)))
			{
				foreach (ThresholdItem thresholdItem in elementThresholds.ToList().FindAll(item => item.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE)))
				{
					elementThresholds.Remove(thresholdItem);
				}
			}
		}

		/// <summary>
		/// Updates the collection for one custom element across wavelengthList. When an item with
		/// the loss name and the current wavelength already exists, a deleted element has its items
		/// removed. Otherwise, splitter, coupler and unbalanced-splitter types have the fail values
		/// of their unsuffixed items cleared.
		/// </summary>
		private void UpdateCustomElementInfo(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, ThresholdItemCollection measurementThresholdCollection, List<Wavelength> wavelengthList, string fiberType)
		{
			string name = string.Empty;
			string reflectanceName = string.Empty;
			// GetReflectanceName returns the loss name and writes the reflectance name through
			// ref. Example: a splitter named S1 gives MAXIMUM_SPLITTER_LOSS + ";S1" and
			// MAXIMUM_SPLITTER_REFLECTANCE + ";S1".
			name = GetReflectanceName(customElementName, name, ref reflectanceName);

			// measurementThresholdCollection seeds the collection only while the element has no
			// loss item yet; items matching either name are added.
			if (!thresholdCollection.Any(x => x.Name.Equals(name)))
			{
				foreach (ThresholdItem item in measurementThresholdCollection.Where(x => x.Name.Equals(name) || x.Name.Equals(reflectanceName)))
				{
					thresholdCollection.Add(item);
				}
			}

			foreach (var wavelength in wavelengthList)
			{
				if (!thresholdCollection.Any(item => (item.WaveLength.HasValue && item.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue)) && name == item.Name))
				{
					ThresholdItem thresholdItem = null;
					ThresholdItem thresholdItemRefl = null;
					// Template items are fetched only when the collection already holds something;
					// with an empty collection both stay null and this wavelength adds nothing.
					if (thresholdCollection.Count > 0)
					{
						(thresholdItem, thresholdItemRefl) = GetThresholdItemAndReflectance(customElementName, thresholdItem, wavelength, thresholdItemRefl);
					}

					if (thresholdItem != null)
					{
						FillThresholdCollection(customElementName, thresholdCollection, fiberType, thresholdItem, wavelength, name);
					}

					if (thresholdItemRefl != null)
					{
						// Example: "1310" becomes WaveLength 1310.0 and FormattedWavelength "1310
						// " followed by the wavelength unit, before the template info is updated.
						thresholdItemRefl.WaveLength = Convert.ToDouble(wavelength.WavelengthValue);
						thresholdItemRefl.FormattedWavelength = wavelength.WavelengthValue + " " + OtdrOlmConstants.WavelengthUnit;
						UpdateThresholdInfoIfExistInTemplate(customElementName, thresholdItemRefl, fiberType, false);

						string lastName = reflectanceName;
						// The element name is indented by three spaces and becomes the last
						// constructor argument, as in the loss item built by
						// FillThresholdCollection.
						string customElementFormattedName = "   " + customElementName.Name;
						switch (customElementName.Type)
						{
							case LinkElementType.Coupler:
								GetCustomElementLossReflectanceGrid(thresholdCollection, thresholdItemRefl, wavelength, Resources.MAXIMUM_COUPLER_REFLECTANCE);
								break;
							case LinkElementType.UnbalancedSplitter:
								// This passes thresholdItemRefl, like the coupler case above.
								GetCustomElementLossReflectanceGrid(thresholdCollection, thresholdItemRefl, wavelength, Resources.UnbalancedThresholdReflectance);
								break;
						}

						// A new item is added under the element-specific reflectance name, built
						// from the template item's fields, rather than adding the template item
						// itself.
						thresholdCollection.Add(new ThresholdItem(lastName, thresholdItemRefl.PredefinedThresholdName, thresholdItemRefl.IsApply, thresholdItemRefl.FailValue,
                            thresholdItemRefl.WarningValue, thresholdItemRefl.WaveLength, thresholdItemRefl.ComparisonOperator, thresholdItemRefl.ThresholdType,
                            thresholdItemRefl.IsAbsoluteComparision, thresholdItemRefl.WaveLengthSuffix, customElementFormattedName));
					}
				}
				else if (customElementName.CustomElementState == CustomElementState.Deleted)
				{
					// Reached only when this wavelength's loss item already exists. The deleted
					// element's loss and reflectance items are looked up by type and removed.
					ThresholdItem thresholdItem = null;
					ThresholdItem thresholdItemRefl = null;
					if (thresholdCollection.Count > 0)
					{
						(thresholdItem, thresholdItemRefl) = GetThresholdItemBaseOnElementType(customElementName, thresholdCollection, wavelength);
					}

					if (thresholdItem != null)
					{
						thresholdCollection.Remove(thresholdItem);
					}

					if (thresholdItemRefl != null)
					{
						thresholdCollection.Remove(thresholdItemRefl);
					}
				}
				else if (customElementName.Type == LinkElementType.Splitter)
				{
					// These branches run once per wavelength, and repeating them leaves the same
					// empty value. They touch only items whose name equals the bare resource key,
					// with no ';' suffix.
					FillThresholdFailValueForSplitter(thresholdCollection);
				}
				else if (customElementName.Type == LinkElementType.Coupler)
				{
					FillThresholdFailValueForCoupler(thresholdCollection);
				}
				else if (customElementName.Type == LinkElementType.UnbalancedSplitter)
				{
					FillThresholdFailValueForUnbalancedSplitter(thresholdCollection);
				}
			}
		}

		/// <summary>
		/// Stamps the template loss item with one wavelength and hands it to the grid method for
		/// the element's type. It then adds a new item under name with the element name indented.
		/// Inline connectors and general splices match no case and skip the grid step.
		/// </summary>
		private void FillThresholdCollection(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, string fiberType, ThresholdItem thresholdItem, Wavelength wavelength, string name)
		{
			thresholdItem.WaveLength = Convert.ToDouble(wavelength.WavelengthValue);
			thresholdItem.FormattedWavelength = wavelength.WavelengthValue + " " + OtdrOlmConstants.WavelengthUnit;
			string paramName = name;
			// The loss item passes true here; the reflectance path in UpdateCustomElementInfo
			// passes false.
			UpdateThresholdInfoIfExistInTemplate(customElementName, thresholdItem, fiberType, true);
			string customElementFormattedName = "   " + customElementName.Name;
			switch (customElementName.Type)
			{
				case LinkElementType.Splitter:
					GetCustomSplitterLossGrid(thresholdCollection, wavelength, thresholdItem);
					break;
				case LinkElementType.UnbalancedSplitter:
					GetCustomElementLossReflectanceGrid(thresholdCollection, thresholdItem, wavelength, Resources.UnbalancedLossThreshold);
					break;
				case LinkElementType.Coupler:
					GetCustomElementLossReflectanceGrid(thresholdCollection, thresholdItem, wavelength, Resources.MAXIMUM_COUPLER_LOSS);
					break;
			}
            thresholdCollection.Add(new ThresholdItem(paramName, thresholdItem.PredefinedThresholdName, thresholdItem.IsApply, thresholdItem.FailValue,
                thresholdItem.WarningValue, thresholdItem.WaveLength, thresholdItem.ComparisonOperator, thresholdItem.ThresholdType, thresholdItem.IsAbsoluteComparision,
                thresholdItem.WaveLengthSuffix, customElementFormattedName));
			// After a retype or rename, the items stored under the old type and old name are
			// removed. Example: renaming coupler C1 to C2 adds the loss item ending ";C2" and then
			// removes the coupler loss and reflectance items ending ";C1".
			if (customElementName.OldType != customElementName.Type || customElementName.OldName != customElementName.Name)
			{
				ThresholdItem thresholdItemRem = null;
				ThresholdItem thresholdItemRefRem = null;
				thresholdItemRem = GetThresholdItemAndReflectanceForOldTypes(customElementName, thresholdCollection, thresholdItemRem, ref thresholdItemRefRem);
				if (thresholdItemRem != null)
				{
					thresholdCollection.Remove(thresholdItemRem);
				}

				if (thresholdItemRefRem != null)
				{
					thresholdCollection.Remove(thresholdItemRefRem);
				}
			}
		}

		/// <summary>
		/// Clears the fail value of the unbalanced loss and reflectance items whose names equal the
		/// bare resource keys. FirstOrDefault touches only the first match of each, and a missing
		/// item is skipped.
		/// </summary>
		private static void FillThresholdFailValueForUnbalancedSplitter(ThresholdItemCollection thresholdCollection)
		{
			ThresholdItem thresholdLostItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.UnbalancedLossThreshold);
			if (thresholdLostItem != null)
			{
				thresholdLostItem.FailValue.Value = string.Empty;
			}

			thresholdLostItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.UnbalancedThresholdReflectance);
			if (thresholdLostItem != null)
			{
				thresholdLostItem.FailValue.Value = string.Empty;
			}
		}

		/// <summary>
		/// Same pattern for the coupler loss and reflectance pair.
		/// </summary>
		private static void FillThresholdFailValueForCoupler(ThresholdItemCollection thresholdCollection)
		{
			ThresholdItem thresholdLostItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_COUPLER_LOSS);
			if (thresholdLostItem != null)
			{
				thresholdLostItem.FailValue.Value = string.Empty;
			}

			thresholdLostItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_COUPLER_REFLECTANCE);
			if (thresholdLostItem != null)
			{
				thresholdLostItem.FailValue.Value = string.Empty;
			}
		}

		/// <summary>
		/// Only the splitter loss item is cleared; splitter reflectance keeps its fail value.
		/// </summary>
		private static void FillThresholdFailValueForSplitter(ThresholdItemCollection thresholdCollection)
		{
			ThresholdItem thresholdLostItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_LOSS);
			if (thresholdLostItem != null)
			{
				thresholdLostItem.FailValue.Value = string.Empty;
			}
		}

		/// <summary>
		/// Builds each name from the old type's resource key, ';' and OldName, returns the loss
		/// item and writes the reflectance item through ref. A general splice sets no reflectance
		/// item, and types not listed leave both values as the caller passed them.
		/// </summary>
		private static ThresholdItem GetThresholdItemAndReflectanceForOldTypes(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, ThresholdItem thresholdItemRem, ref ThresholdItem thresholdItemRefRem)
		{
			switch (customElementName.OldType)
			{
				case LinkElementType.ModuleInlineConnector:
					// The connector loss name uses the config connector key, the same key
					// GetReflectanceName uses for current names.
					thresholdItemRem = thresholdCollection[Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + customElementName.OldName];
					thresholdItemRefRem = thresholdCollection[Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + customElementName.OldName];
					break;
				case LinkElementType.Coupler:
					thresholdItemRem = thresholdCollection[Resources.MAXIMUM_COUPLER_LOSS + ";" + customElementName.OldName];
					thresholdItemRefRem = thresholdCollection[Resources.MAXIMUM_COUPLER_REFLECTANCE + ";" + customElementName.OldName];
					break;
				case LinkElementType.ModuleGeneralSplice:
					thresholdItemRem = thresholdCollection[Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";" + customElementName.OldName];
					break;
				case LinkElementType.Splitter:
					thresholdItemRem = thresholdCollection[Resources.MAXIMUM_SPLITTER_LOSS + ";" + customElementName.OldName];
					thresholdItemRefRem = thresholdCollection[Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";" + customElementName.OldName];
					break;
				case LinkElementType.UnbalancedSplitter:
					thresholdItemRem = thresholdCollection[Resources.UnbalancedLossThreshold + ";" + customElementName.OldName];
					thresholdItemRefRem = thresholdCollection[Resources.UnbalancedThresholdReflectance + ";" + customElementName.OldName];
					break;
			}

			return thresholdItemRem;
		}

		/// <summary>
		/// Picks template items by the element's current type. Each case overwrites the incoming
		/// values, so a type not listed returns them unchanged and a splice returns only a loss
		/// item.
		/// </summary>
		private static (ThresholdItem thresholdItem, ThresholdItem thresholdItemRefl) GetThresholdItemAndReflectance(OlmCustomElement customElementName, ThresholdItem thresholdItem, Wavelength wavelength, ThresholdItem thresholdItemRefl)
		{
			switch (customElementName.Type)
			{
				case LinkElementType.ModuleInlineConnector:
					thresholdItem = GetThresholdItem(Resources.MAXIMUM_CONNECTOR_LOSS);
					thresholdItemRefl = GetThresholdItem(Resources.MAXIMUM_CONNECTOR_REFLECTANCE);
					break;
				case LinkElementType.ModuleGeneralSplice:
					thresholdItem = GetThresholdItem(Resources.MAXIMUM_SPLICE_LOSS);
					break;
				case LinkElementType.Coupler:
					thresholdItem = GetThresholdItem(Resources.MAXIMUM_COUPLER_LOSS);
					thresholdItemRefl = GetThresholdItem(Resources.MAXIMUM_COUPLER_REFLECTANCE);
					break;
				case LinkElementType.Splitter:
					thresholdItem = GetThresholdItem(Resources.MAXIMUM_SPLITTER_LOSS);
					thresholdItemRefl = GetThresholdItem(Resources.MAXIMUM_SPLITTER_REFLECTANCE);
					break;
				case LinkElementType.UnbalancedSplitter:
					// Unbalanced splitters get items built from the numeric wavelength and the
					// element name instead of a shared template. double.Parse throws
					// FormatException if WavelengthValue is not numeric text in the current
					// culture.
					thresholdItem = BuildNamedUnbalancedSplitterLoss(double.Parse(wavelength.WavelengthValue), customElementName.Name);
					thresholdItemRefl = BuildNamedUnbalancedSplitterReflectance(double.Parse(wavelength.WavelengthValue), customElementName.Name);
					break;
			}

			return (thresholdItem, thresholdItemRefl);
		}

		/// <summary>
		/// Returns the loss threshold name and sets the reflectance name through ref. For types not
		/// listed, the name argument comes back unchanged; for general splices, reflectanceName is
		/// left as passed.
		/// </summary>
		private static string GetReflectanceName(OlmCustomElement customElementName, string name, ref string reflectanceName)
		{
			switch (customElementName.Type)
			{
				case LinkElementType.ModuleInlineConnector:
					name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + customElementName.Name;
					reflectanceName = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + customElementName.Name;
					break;
				case LinkElementType.ModuleGeneralSplice:
					name = Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";" + customElementName.Name;
					break;
				case LinkElementType.Coupler:
					name = Resources.MAXIMUM_COUPLER_LOSS + ";" + customElementName.Name;
					reflectanceName = Resources.MAXIMUM_COUPLER_REFLECTANCE + ";" + customElementName.Name;
					break;
				case LinkElementType.Splitter:
					name = Resources.MAXIMUM_SPLITTER_LOSS + ";" + customElementName.Name;
					reflectanceName = Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";" + customElementName.Name;
					break;
				case LinkElementType.UnbalancedSplitter:
					name = Resources.UnbalancedLossThreshold + ";" + customElementName.Name;
					reflectanceName = Resources.UnbalancedThresholdReflectance + ";" + customElementName.Name;
					break;
			}

			return name;
		}
	}
}
