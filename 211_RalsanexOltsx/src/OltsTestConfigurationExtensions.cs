using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.Oltsx.Thresholds;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Oltsx {
	/// <summary>
	/// Extension methods for <see cref="OltsTestConfiguration"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public static class OltsTestConfigurationExtensions {
		/// <summary>
		/// Returns a short summary of the configuration.
		/// </summary>
		public static string GetGlobalSummary(this OltsTestConfiguration config, Wavelength[] wavelengths, bool supportsCert, bool supportsPon, bool supportsOrl) {
			// Each part is added only when it applies, and a separator is written only once
			// something is already in the builder, so the summary never starts with a separator.
			StringBuilder sb = new StringBuilder();
			if (config != null) {
				string sep = Properties.Resources.SummaryListSepar;
				if (config.ReferenceMethod != Ralsanex.Oltsx.ReferenceMethod.Unspecified) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(config.ReferenceMethod.GetText(false));
				}
				if (config.TestCordType != Ralsanex.Oltsx.TestCordGrade.Unspecified) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(config.TestCordType.GetText());
				}

				if (supportsOrl && config.LinkOrlOn) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(Properties.Resources.ORL);
				}
				// The closer-to text is only shown on PON-capable units and only when the side has
				// been specified.
				if (supportsPon && config.MainUnitCloserTo.IsSpecified()) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(config.MainUnitCloserTo.GetTextForMain());
				}
				if (supportsCert) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(GetLinkDefSummary(config));
				}
				if (config.ApplyCustomThresholds) {
					if (sb.Length > 0) {
						sb.Append(sep);
					}
					sb.Append(Properties.Resources.CustomPassFailThresh);
				}
				string summary;
				if (supportsCert) {
					// Hidden standards are left out of this summary; the count must be above zero
					// before the list of names is appended.
					if (config.ApplyStandardThresholds && GetNbSelectedApplicableStandards(config, config.FiberTypes, wavelengths, false, out summary) > 0) {
						if (!String.IsNullOrEmpty(summary)) {
							if (sb.Length > 0) {
								sb.Append(sep);
							}
							sb.Append(summary);
						}
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns a summary of the <see cref="OltsTestConfiguration.FiberTypes"/> and <see cref="OltsTestConfiguration.Connectors"/> properties.
		/// </summary>
		public static string GetLinkDefSummary(this OltsTestConfiguration config) {
			// Unlike GetGlobalSummary this does not check config for null and throws on a null
			// configuration.
			StringBuilder sb = new StringBuilder();
			string sep = SharedResources.SummaryListSepar;
			sb.Append(config.FiberTypes.GetSummary());
			if (config.NbConnectors > 0) {
				if (sb.Length > 0) {
					sb.Append(sep);
				}
				sb.AppendFormat(Properties.Resources.NbConnections, config.NbConnectors);
			}
			if (config.NbSplices > 0) {
				if (sb.Length > 0) {
					sb.Append(sep);
				}
				// A single splice uses its own singular text rather than the count format.
				if (config.NbSplices == 1) {
					sb.Append(Properties.Resources.OneSplice);
				} else {
					sb.AppendFormat(Properties.Resources.NbSplices, config.NbSplices);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets a short summary of the custom thresholds that are set.
		/// </summary>
		public static string GetCustomThresholdsSummary(this OltsTestConfiguration config) {
			StringBuilder sb = new StringBuilder();
			if (config.CustomFixedLinkLoss) {
				sb.Append(Properties.Resources.FixedLinkLossThresh);
			}
			if (config.CustomDynamicLinkLoss) {
				if (sb.Length > 0) {
					sb.Append(SharedResources.SummaryListSepar);
				}
				sb.Append(Properties.Resources.DynLossBudget);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets the wavelengths for which the applied thresholds of the given value kinds are applicable to the given fiber type.
		/// </summary>
		public static Wavelength[] GetAutoSelectWavelengths(this OltsTestConfiguration config, FiberTypes fiberType, IList<ValueKind> valueKinds) {
			// Standard thresholds are collected first and custom ones after, so the array keeps
			// that order with each wavelength listed once.
			List<Wavelength> autoSelWavelengths = new List<Wavelength>();
			if (config.ApplyStandardThresholds) {
				foreach (string skey in config.StandardKeys) {
					Standard standard = StandardsRepository.Instance.FindStandardByKey(skey);
					// Keys with no matching standard in the repository are skipped silently.
					if (standard != null) {
						foreach (ThresholdValue value in standard.Values) {
							if (!autoSelWavelengths.Contains(value.Wavelength)) {
								if (valueKinds.Contains(value.Kind) && value.IsWavelengthApplicable(fiberType)) {
									autoSelWavelengths.Add(value.Wavelength);
								}
							}
						}
					}
				}
			}
			if (config.ApplyCustomThresholds) {
				foreach (ThresholdValue value in config.CustomThresholds.Values) {
					if (!autoSelWavelengths.Contains(value.Wavelength)) {
						if (valueKinds.Contains(value.Kind) && value.IsWavelengthApplicable(fiberType)) {
							autoSelWavelengths.Add(value.Wavelength);
						}
					}
				}
			}
			return autoSelWavelengths.ToArray();
		}

		/// <summary>
		/// Gets the number of selected standards for which capability exists with the given characteristics.
		/// </summary>
		/// <param name="fiberTypes">The fiber types.</param>
		/// <param name="wavelengths">The wavelengths.</param>
		/// <param name="summary">The sorted list of standards which were found selected and capable, separated by the summary list separator.</param>
		/// <param name="includeHidden">If <c>true</c>, include hidden standards.</param>
		public static int GetNbSelectedApplicableStandards(this OltsTestConfiguration config, FiberTypes fiberTypes, Wavelength[] wavelengths, bool includeHidden, out string summary) {
			// Only keys found in the repository count, so capCount can be lower than the number of
			// StandardKeys.
			int capCount = 0;
			List<string> nameList = new List<string>();
			StandardsRepository repos = StandardsRepository.Instance;
			foreach (string skey in config.StandardKeys) {
				Standard standard = repos.FindStandardByKey(skey);
				if (standard != null) {
					if ((includeHidden || !standard.Hidden)) {
						if (standard.Values.IsAnyApplicable(fiberTypes, wavelengths, false)) {
							capCount++;
							nameList.Add(standard.Name);
						}
					}
				}
			}
			StringBuilder sb = new StringBuilder();
			if (nameList.Count > 0) {
				// Names are sorted for display; capCount is not affected by the sort.
				nameList.Sort();
				foreach (string name in nameList) {
					if (sb.Length > 0) {
						sb.Append(SharedResources.SummaryListSepar);
					}
					sb.Append(name);
				}
			}
			summary = sb.ToString();
			return capCount;
		}

		/// <summary>
		/// Gets the list of keys for standards that are selectable for the given configuration.
		/// </summary>
		public static List<string> GetApplicableStandardKeys(this OltsTestConfiguration config, FiberTypes fiberTypes, Wavelength[] wavelengths) {
			StandardsRepository repos = StandardsRepository.Instance;
			List<string> keys = new List<string>();
			// Unlike GetNbSelectedApplicableStandards this looks at every standard in the
			// repository, not only those selected in the configuration.
			foreach (Committee committee in repos.Committees) {
				foreach (Standard standard in committee.Standards) {
					if (standard != null && !standard.Hidden) {
						if (standard.Values.IsAnyApplicable(fiberTypes, wavelengths, false)) {
							keys.Add(standard.Key);
						}
					}
				}
			}
			return keys;
		}
	}
}
