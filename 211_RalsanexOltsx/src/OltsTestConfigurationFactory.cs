/*
 * Builds the built-in test configurations and moves configurations to and from files. GetDefault
 * and GetAll construct new objects on every call through the private Create_ methods, each tagged
 * with a "$"-prefixed key. Export wraps a single configuration in a TestConfigModel and saves it
 * through TestConfigXmlRepository. Import first tries that XML repository and, if it yields no
 * model or reports invalid data, reopens the file as an OltsStorage and gathers the distinct
 * configurations recorded in its measures.
 */
using System;
using System.Linq;
using System.IO;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Kernos.Optical;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx {
	/// <summary>
	/// Test configurator.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public static class OltsTestConfigurationFactory {
		#region Keys

		/// <summary>
		/// Every built-in key begins with the "$" of KeyPrefix; Key_Default writes the same prefix
		/// literally, so changing KeyPrefix alone would not change it.
		/// </summary>
		public const string Key_Default = "$Default";
		private const string KeyPrefix = "$";
		private const string Key_TIA_568_Cert = KeyPrefix + "TIA568Cert";
		private const string Key_ISO_IEC_11801_Cert = KeyPrefix + "ISOIEC11801Cert";
		private const string Key_ISO_IEC_14763_Cert = KeyPrefix + "ISOIEC14763Cert";
		private const string Key_IEEE_MM_10G_Cert = KeyPrefix + "IEEEMM10GCert";
		private const string Key_Combined_Cert = KeyPrefix + "CombinedCert";
		private const string Key_Custom_Thresh = KeyPrefix + "CustomThresh";

		#endregion

		#region Get standard configurations

		/// <summary>
		/// Gets the default configuration;
		/// </summary>
		public static OltsTestConfiguration GetDefault(bool supportsOrl) {
			// Returns a fresh instance each time, so a caller can edit it without affecting other
			// callers or the entries returned by GetAll.
			return Create_Default(supportsOrl);
		}

		/// <summary>
		/// Gets all test configurations available.
		/// </summary>
		public static OltsTestConfigurationCollection GetAll(bool supportsOrl) {
			// The order is fixed: default first, then the five certification examples, and the
			// custom-threshold example last. A new collection with new instances is built on every
			// call.
			OltsTestConfigurationCollection configs = new OltsTestConfigurationCollection();
			configs.Add(Create_Default(supportsOrl));
			configs.Add(Create_TIA_568_Cert(supportsOrl));
			configs.Add(Create_ISO_IEC_11801_Cert(supportsOrl));
			configs.Add(Create_ISO_IEC_14763_Cert(supportsOrl));
			configs.Add(Create_IEEE_MM_10G_Cert(supportsOrl));
			configs.Add(Create_Combined_Cert(supportsOrl));
			configs.Add(Create_Custom_Thresh(supportsOrl));
			return configs;
		}
		#endregion

		#region Import / Export

		/// <summary>
		/// Exports the specific configuration to a file.
		/// </summary>
		public static FileErrorCode Export(OltsTestConfiguration config, string filePath) {
			if (config == null) {
				// The exception's parameter name is the type name, "OltsTestConfiguration", not
				// "config".
				throw new ArgumentNullException(typeof(OltsTestConfiguration).Name);
			}
			if (String.IsNullOrEmpty(filePath)) {
				throw new ArgumentNullException(typeof(string).Name);
			}
			// The saved model holds only this one configuration. The outcome of SaveModel reaches
			// the caller as the FileErrorCode returned by FileErrorHandler.Save.
			TestConfigXmlRepository repo = new TestConfigXmlRepository(filePath);
			TestConfigModel model = new TestConfigModel();
			model.TestConfigurations.Add(config);
			return FileErrorHandler.Save(() => repo.SaveModel(model, true));
		}

		/// <summary>
		/// Imports test configurations from source file.
		/// </summary>
		public static TestConfigModel Import(string filePath, out FileErrorCode errorCode) {
			if (String.IsNullOrEmpty(filePath)) {
				throw new ArgumentNullException(typeof(string).Name);
			}
			// A null model or InvalidData triggers the OltsStorage attempt. The first error code
			// is then replaced by the second attempt's code, so a file that fails both ways
			// reports the storage failure, not the XML one.
			TestConfigModel model = TryImportFromConfigXmlRepository(filePath, out errorCode);
			if (model == null || errorCode == FileErrorCode.InvalidData) {
				errorCode = FileErrorCode.NoError;
				model = TryImportFromOltsStorage(filePath, out errorCode);
			}
			// A load that succeeds but contains no configurations becomes NoData, so callers can
			// tell an empty file from a failed read. The model is still returned.
			if (errorCode == FileErrorCode.NoError && model != null && model.TestConfigurations.Count == 0) {
				errorCode = FileErrorCode.NoData;
			}
			return model;
		}

		private static TestConfigModel TryImportFromConfigXmlRepository(string filePath, out FileErrorCode errorCode) {
			TestConfigXmlRepository repo = new TestConfigXmlRepository(filePath);
			TestConfigModel model;
			errorCode = FileErrorHandler.Load(() => repo.LoadModel(), out model);
			return model;
		}

		private static TestConfigModel TryImportFromOltsStorage(string filePath, out FileErrorCode errorCode) {
			TestConfigModel model;
			errorCode = FileErrorHandler.Load(() => {
				TestConfigModel model2 = null;
				// The storage is opened read-only and is disposed by the using block before the
				// model leaves the lambda.
				using (OltsStorage store = new OltsStorage(null, filePath, FileMode.Open, FileAccess.Read)) {
					model2 = new TestConfigModel();
					foreach (Measure measure in store.Data.Measures) {
						OltsTestConfiguration config = measure.GetTestConfiguration();
						// The flag stays true only when no configuration already in the model
						// compares equal. Measures carrying configurations A, A, B therefore give
						// a model with A and B, each taken from its first measure.
						bool alreadyListed = true;
						if (model2.TestConfigurations.Count > 0) {
							foreach (OltsTestConfiguration addedConfig in model2.TestConfigurations) {
								if (config.CompareTo(addedConfig) == 0) {
									alreadyListed = false;
									break;
								}
							}
						}
						if (alreadyListed) {
							// The copy from CloneForMeasure is stored rather than the measure's
							// own configuration object.
							model2.TestConfigurations.Add(config.CloneForMeasure());
						}
					}
				}
				return model2;
			}, out model);
			return model;
		}
		#endregion

		#region Configuration creation functions
		private static OltsTestConfiguration Create_Default(bool supportsOrl) {
			// Has no standard keys and applies custom thresholds. ORL measurement follows the
			// caller's supportsOrl flag.
			return new OltsTestConfiguration(Key_Default, Resources.DefaultTestCfgName, false) {
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = true,
				LinkOrlOn = supportsOrl
			};
		}

		private static OltsTestConfiguration Create_TIA_568_Cert(bool supportsOrl) {
			// Like the other certification examples, it uses a one-cord reference with
			// reference-grade cords and custom thresholds off. The StandardKeys entries must match
			// keys in StandardsRepository: GetAutoSelectWavelengths and
			// GetNbSelectedApplicableStandards skip any key FindStandardByKey cannot resolve.
			return new OltsTestConfiguration(Key_TIA_568_Cert, "Example for TIA_568 Certification", false) {
				ReferenceMethod = ReferenceMethod.OneCord,
				TestCordType = TestCordGrade.Reference,
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = false,
				LinkOrlOn = supportsOrl,
				StandardKeys = { "TIA-568-C.3 Inside Plant" }
			};
		}

		private static OltsTestConfiguration Create_ISO_IEC_11801_Cert(bool supportsOrl) {
			return new OltsTestConfiguration(Key_ISO_IEC_11801_Cert, "Example for ISO_IEC_11801 Certification", false) {
				ReferenceMethod = ReferenceMethod.OneCord,
				TestCordType = TestCordGrade.Reference,
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = false,
				LinkOrlOn = supportsOrl,
				StandardKeys = { "ISO/IEC 11801-2010" }
			};
		}

		private static OltsTestConfiguration Create_ISO_IEC_14763_Cert(bool supportsOrl) {
			return new OltsTestConfiguration(Key_ISO_IEC_14763_Cert, "Example for ISO_IEC_14763 Certification", false) {
				ReferenceMethod = ReferenceMethod.OneCord,
				TestCordType = TestCordGrade.Reference,
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = false,
				LinkOrlOn = supportsOrl,
				StandardKeys = { "ISO/IEC 14763-3:2012" }
			};
		}

		private static OltsTestConfiguration Create_IEEE_MM_10G_Cert(bool supportsOrl) {
			// This is the only example that sets FiberTypes, fixing it to OM3.
			return new OltsTestConfiguration(Key_IEEE_MM_10G_Cert, "Example for IEEE_MM_10G Certification", false) {
				ReferenceMethod = ReferenceMethod.OneCord,
				TestCordType = TestCordGrade.Reference,
				BidirLossFormula = ValueFormula.Worst,
				FiberTypes = FiberTypes.OM3,
				ApplyCustomThresholds = false,
				LinkOrlOn = supportsOrl,
				StandardKeys = { "10GBASE-S (IEEE)" }
			};
		}

		private static OltsTestConfiguration Create_Combined_Cert(bool supportsOrl) {
			// GetNbSelectedApplicableStandards counts only the keys among these five that resolve
			// and are applicable to the configuration's fiber types and the given wavelengths. It
			// can therefore report fewer than five.
			return new OltsTestConfiguration(Key_Combined_Cert, "Example for Combined Certification", false) {
				ReferenceMethod = ReferenceMethod.OneCord,
				TestCordType = TestCordGrade.Reference,
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = false,
				LinkOrlOn = supportsOrl,
				StandardKeys = {"TIA-568-C.3 Inside Plant",
					"ISO/IEC 11801-2010", "ISO/IEC 14763-3:2012",
					"10GBASE-S (IEEE)", "Fibre Channel 1200-MM-SN-I (10G)"
				}
			};
		}

		private static OltsTestConfiguration Create_Custom_Thresh(bool supportsOrl) {
			OltsTestConfiguration config = new OltsTestConfiguration(Key_Custom_Thresh, "Example for Custom Thresholds", false) {
				BidirLossFormula = ValueFormula.Worst,
				ApplyCustomThresholds = true,
				LinkOrlOn = supportsOrl
			};
			// This is the configuration's own threshold collection, so each Add below modifies
			// config directly.
			ThresholdValueCollection values = config.CustomThresholds.Values;
			// Multimode rows: each of OM1 to OM5 gets a LinkLoss threshold of 3.5 at 850 and at
			// 1300, ten values in all.
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 850, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM1, 1300, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 850, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM2, 1300, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 850, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM3, 1300, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 850, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM4, 1300, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM5, 850, 3.5));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OM5, 1300, 3.5));
			// Each multimode LinkLength threshold uses Wavelength.Any, giving five values of
			// 2000.0, one per fiber type.
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OM1, Wavelength.Any, 2000.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OM2, Wavelength.Any, 2000.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OM3, Wavelength.Any, 2000.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OM4, Wavelength.Any, 2000.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OM5, Wavelength.Any, 2000.0));

			// Single-mode rows: OS1 and OS2 each get a LinkLoss threshold of 6.0 at 1310, 1490,
			// 1550 and 1625, then a LinkLength of 5000.0. That brings the collection to 25 values
			// in total.
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS1, 1310, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS1, 1490, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS1, 1550, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS1, 1625, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1310, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1490, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1550, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLoss, FiberTypes.OS2, 1625, 6.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OS1, Wavelength.Any, 5000.0));
			values.Add(new ThresholdValue(ValueKind.LinkLength, FiberTypes.OS2, Wavelength.Any, 5000.0));
			return config;
		}
		#endregion
	}
}
