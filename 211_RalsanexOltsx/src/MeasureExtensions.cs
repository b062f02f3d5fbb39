/*
 * Extension helpers that work out a Measure's runtime kind: a simplex OltsMeasurement, an
 * OltsDuplexMeasurement, a ManualMeasurement or an OrlManualMeasurement. They then read keys,
 * lengths, test configurations, wavelengths and reference data from the matching object. Duplex
 * measures are read mostly through Fiber1, which GetFirstOltsMeasure supplies to most readers.
 * ApplyTestConfiguration passes an incoming configuration through
 * CloneApplicableTestConfiguration. That method rejects incompatible changes and otherwise returns
 * a clone that keeps the measure's own certification, reference method, bidirectional and link ORL
 * settings. BuildThresholdsTree turns the shared StandardsRepository into a selectable tree
 * filtered by the measure's fiber types and wavelengths.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx.Properties;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Oltsx
{
	public static class MeasureExtensions
	{
		/// <summary>
		/// True for simplex and duplex OLTS measures; null and manual measures give false.
		/// </summary>
		public static bool IsFasTestMeasure(this Measure measure)
		{
			return measure != null && (measure is OltsMeasurement || measure is OltsDuplexMeasurement);
		}

		/// <summary>
		/// Only a measure whose runtime type is OltsMeasurement and that carries the flag returns
		/// true; null or any other measure gives false.
		/// </summary>
		public static bool IsPritalia930Measure(this Measure measure)
		{
			if (measure != null)
			{
				var oltsMeasure = measure as OltsMeasurement;

				if (oltsMeasure != null && oltsMeasure.IsPritalia930Measurement)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Both the measure's OrlTesting flag and its configuration's LinkOrlOn must be set; a
		/// measure that is not an OltsMeasurement gives false.
		/// </summary>
		public static bool HasOrlTestingRequestedByUser(this Measure measure)
		{
			var sourceMeasure = measure as OltsMeasurement;

			return sourceMeasure != null && (sourceMeasure.OrlTesting && sourceMeasure.TestConfiguration.LinkOrlOn);
		}

		/// <summary>
		/// Decides in a fixed order. No-reference types always give true, whatever the role. The
		/// Main role or a loopback reference gives the measure's OrlTesting flag. Otherwise a
		/// side-by-side reference gives true only when its LoopbackTc2 is neither empty nor
		/// skipped. Every other case gives false. For example, a non-Main role with
		/// SimplexSideBySideTwoCords and an empty LoopbackTc2 returns false.
		/// </summary>
		public static bool ReferenceContainsLinkORL(this Measure measure, UnitRole role)
		{
			var sourceMeasure = measure as OltsMeasurement;

			if (sourceMeasure != null && sourceMeasure.Reference != null)
			{
				// Checked first, so a no-reference type returns true before the role is
				// considered.
				if (sourceMeasure.Reference is SimplexNoReference || sourceMeasure.Reference is Pritalia930SimplexNoReference)
				{
					return true;
				}

				if (role == UnitRole.Main || sourceMeasure.Reference is SimplexLoopback || sourceMeasure.Reference is Pritalia930SimplexLoopback)
				{
					return sourceMeasure.OrlTesting;
				}
				else
				{
					// Each side-by-side reference type is tried in turn. All of them apply the
					// same LoopbackTc2 test, and an unmatched type falls through to false.
					var sideBySide = sourceMeasure.Reference as SimplexSideBySideOneCord;
					if (sideBySide != null)
					{
						return !sideBySide.LoopbackTc2.IsEmpty && !sideBySide.LoopbackTc2.IsSkipped;
					}
					else
					{
						var sideBySideTc2 = sourceMeasure.Reference as SimplexSideBySideTwoCords;
						if (sideBySideTc2 != null)
						{
							return !sideBySideTc2.LoopbackTc2.IsEmpty && !sideBySideTc2.LoopbackTc2.IsSkipped;
						}
						else
						{
							var pritalia930SideBySideTc2 = sourceMeasure.Reference as Pritalia930SimplexSideBySideTwoCords;
							if (pritalia930SideBySideTc2 != null)
							{
								return !pritalia930SideBySideTc2.LoopbackTc2.IsEmpty && !pritalia930SideBySideTc2.LoopbackTc2.IsSkipped;
							}
							else
							{
								var sideBySideTc3 = sourceMeasure.Reference as SimplexSideBySideThreeCords;
								if (sideBySideTc3 != null)
								{
									return !sideBySideTc3.LoopbackTc2.IsEmpty && !sideBySideTc3.LoopbackTc2.IsSkipped;
								}
								else
								{
									var pritalia930SideBySideTc3 = sourceMeasure.Reference as Pritalia930SimplexSideBySideThreeCords;
									if (pritalia930SideBySideTc3 != null)
									{
										return !pritalia930SideBySideTc3.LoopbackTc2.IsEmpty && !pritalia930SideBySideTc3.LoopbackTc2.IsSkipped;
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		public static bool IsManualMeasure(this Measure measure)
		{
			return measure != null && measure is ManualMeasurement;
		}

		/// <summary>
		/// Tries simplex, then duplex, then manual; null or any other type returns null.
		/// </summary>
		public static string GetKey(this Measure measure)
		{
			var olts = measure as OltsMeasurement;

			if (olts != null)
			{
				return olts.Key;
			}
			
			var duplex = measure as OltsDuplexMeasurement;
			
			if (duplex != null)
			{
				return duplex.Key;
			}
			
			var manual = measure as ManualMeasurement;
			
			if (manual != null)
			{
				return manual.Key;
			}

			return null;
		}

		/// <summary>
		/// Chosen at compile time over the Measure overload when the argument's static type is
		/// ManualMeasurement.
		/// </summary>
		public static string GetKey(this ManualMeasurement manualMeasure)
		{
			return manualMeasure == null ? null : manualMeasure.Key;
		}

		/// <summary>
		/// A null measure is ignored, so nothing is stored and no exception is thrown.
		/// </summary>
		public static void SetKey(this ManualMeasurement manualMeasure, string key)
		{
			if (manualMeasure != null)
			{
				manualMeasure.Key = key;
			}
		}

		/// <summary>
		/// A simplex measure is returned as is, and a duplex measure yields its Fiber1. A null
		/// measure or a manual one yields null.
		/// </summary>
		public static OltsMeasurement GetFirstOltsMeasure(this Measure measure)
		{
			if (measure == null)
			{
				return null;
			}

			var measureCopy = measure as OltsMeasurement;

			if (measureCopy == null)
			{
				var duplex = measure as OltsDuplexMeasurement;

				if (duplex != null)
				{
					measureCopy = duplex.Fiber1;
				}
			}

			return measureCopy;
		}

		/// <summary>
		/// Returns NaN for manual or null measures, so callers must test with double.IsNaN, because
		/// NaN never equals itself.
		/// </summary>
		public static double GetLength(this Measure measure)
		{
			var olts = measure as OltsMeasurement;
			if (olts != null)
			{
				return olts.Length;
			}

			var duplex = measure as OltsDuplexMeasurement;
			if (duplex != null)
			{
				return duplex.Length;
			}

			return Double.NaN;
		}

		/// <summary>
		/// For a duplex measure, fiber 1 maps to Fiber1 and any other number to Fiber2. For other
		/// measures, only fiber 1 gives the measure's TestName. For example, a simplex measure
		/// asked for fiber 2 returns an empty string.
		/// </summary>
		public static string GetFiberIdentifier(this Measure measure, int fiber)
		{
			string fiberIdentifierToUse = String.Empty;

			var duplexMeasure = measure as OltsDuplexMeasurement;

			if (duplexMeasure != null)
			{
				if (fiber == 1)
				{
					fiberIdentifierToUse = duplexMeasure.Fiber1.TestName;
				}
				else
				{
					fiberIdentifierToUse = duplexMeasure.Fiber2.TestName;
				}
			}
			else if (fiber == 1)
			{
				fiberIdentifierToUse = measure.TestName;
			}

			return fiberIdentifierToUse;
		}

		public static bool IsActiveCertification(this Measure measure)
		{
			// Manual and ORL manual measures are covered through GetTestConfiguration; with no
			// configuration the result is false.
			var testConfig = measure.GetTestConfiguration();

			return testConfig == null ? false : testConfig.ActiveCertification;
		}

		public static FiberTypes GetFiberTypes(this Measure measure)
		{
			// Unspecified is returned when no configuration is found.
			var testConfig = measure.GetTestConfiguration();

			return testConfig == null ? FiberTypes.Unspecified : testConfig.FiberTypes;
		}

		/// <summary>
		/// OLTS measures are checked first, and for a duplex that means Fiber1's configuration.
		/// OrlManualMeasurement is tested before plain manual because it is a ManualMeasurement
		/// subtype with its own OrlTestConfiguration. A null measure returns null.
		/// </summary>
		public static OltsTestConfiguration GetTestConfiguration(this Measure measure)
		{
			var olts = measure.GetFirstOltsMeasure();
			if (olts != null)
			{
				return olts.TestConfiguration;
			}

			var manual = measure as ManualMeasurement;
			if (manual != null)
			{
				var orlManual = manual as OrlManualMeasurement;
				if (orlManual != null)
				{
					return orlManual.OrlTestConfiguration;
				}
				return manual.TestConfiguration;
			}

			return null;
		}

		/// <summary>
		/// Throws ArgumentNullException for a null measure or config. The error code stays
		/// MeasureTypeNotSupported for unrecognised types. When the clone succeeds, the test cord
		/// grade is kept in step with the reference. A specified grade is pushed into
		/// Reference.RefGrade, true only for TestCordGrade.Reference. An unspecified grade is
		/// filled in from the current RefGrade.
		/// </summary>
		public static TestConfigErrorCode ApplyTestConfiguration(this Measure measure, OltsTestConfiguration config)
		{
			if (measure == null)
			{
				throw new ArgumentNullException(typeof(Measure).Name);
			}
			if (config == null)
			{
				throw new ArgumentNullException(typeof(OltsTestConfiguration).Name);
			}

			TestConfigErrorCode errorCode = TestConfigErrorCode.MeasureTypeNotSupported;

			var olts = measure as OltsMeasurement;
			if (olts != null)
			{
				var newTestConfig = CloneApplicableTestConfiguration(olts.TestConfiguration, config, Wavelength.ConvertArray(olts.WavelengthsUsed, false), true, out errorCode);

				if (newTestConfig != null)
				{
					if (newTestConfig.TestCordType != TestCordGrade.Unspecified)
					{
						olts.Reference.RefGrade = newTestConfig.TestCordType == TestCordGrade.Reference;
					}
					else
					{
						newTestConfig.TestCordType = olts.Reference.RefGrade ? TestCordGrade.Reference : TestCordGrade.Standard;
					}

					olts.TestConfiguration = newTestConfig;
				}
			}
			else
			{
				var duplex = measure as OltsDuplexMeasurement;
				if (duplex != null)
				{
					var newTestConfig = CloneApplicableTestConfiguration(duplex.Fiber1.TestConfiguration, config, Wavelength.ConvertArray(duplex.Fiber1.WavelengthsUsed, false), true, out errorCode);

					if (newTestConfig != null)
					{
						if (newTestConfig.TestCordType != TestCordGrade.Unspecified)
						{
							duplex.Fiber1.Reference.RefGrade = newTestConfig.TestCordType == TestCordGrade.Reference;
							// Both fibers' references receive the same grade so the pair stays
							// consistent.
							duplex.Fiber2.Reference.RefGrade = newTestConfig.TestCordType == TestCordGrade.Reference;	
						}
						else
						{
							newTestConfig.TestCordType = duplex.Fiber1.Reference.RefGrade ? TestCordGrade.Reference : TestCordGrade.Standard;
						}

						duplex.Fiber1.TestConfiguration = newTestConfig;
						// Fiber2 gets its own clone, so the two fibers never share one
						// configuration instance.
						duplex.Fiber2.TestConfiguration = (OltsTestConfiguration)newTestConfig.Clone();
					}
				}
				else
				{
					var manual = measure as ManualMeasurement;
					if (manual != null)
					{
						bool isOrlManual = false;
						var orlManual = manual as OrlManualMeasurement;
						if (orlManual != null)
						{
							isOrlManual = true;
						}

						// Manual measures pass no wavelengths and false. That skips the
						// certification and fiber-type checks and the pruning of standards.
						var newTestConfig = CloneApplicableTestConfiguration(isOrlManual ? orlManual.OrlTestConfiguration : manual.TestConfiguration, config, null, false, out errorCode);

						if (newTestConfig != null)
						{
							if (isOrlManual)
							{
								orlManual.OrlTestConfiguration = newTestConfig;
							}
							else
							{
								manual.TestConfiguration = newTestConfig;
							}
						}
					}
				}
			}

			return errorCode;
		}

		/// <summary>
		/// Returns null with an error code when the change is refused. One refusal is switching a
		/// measure without certification to active certification. Another is a specified fiber type
		/// whose multimode state differs from the old one. For example, old single-mode and new
		/// multimode gives ApplyWrongFiberType. Old ActiveCertification false with new true and
		/// ApplyStandardThresholds gives ApplyStandardsNoCert. The fiber-type check runs only when
		/// the certification condition is false.
		/// </summary>
		private static OltsTestConfiguration CloneApplicableTestConfiguration(OltsTestConfiguration oldConfig, OltsTestConfiguration newConfig, Wavelength[] wavelengthsUsed, bool isOltsMeasurement, out TestConfigErrorCode errorCode)
		{
			errorCode = TestConfigErrorCode.NoError;

			if (!oldConfig.ActiveCertification && newConfig.ActiveCertification && isOltsMeasurement)
			{
				if (newConfig.ApplyStandardThresholds)
				{
					errorCode = TestConfigErrorCode.ApplyStandardsNoCert;
				}
				else if (newConfig.CustomDynamicLinkLoss)
				{
					errorCode = TestConfigErrorCode.ApplyCustomDynamicNoCert;
				}
				else
				{
					errorCode = TestConfigErrorCode.ApplyCertToNoCert;
				}
			}
			else if (newConfig.FiberTypes != FiberTypes.None && newConfig.FiberTypes != FiberTypes.Unspecified && isOltsMeasurement)
			{
				if (oldConfig.FiberTypes.IsMultiMode() != newConfig.FiberTypes.IsMultiMode())
				{
					errorCode = TestConfigErrorCode.ApplyWrongFiberType;
				}
			}

			OltsTestConfiguration newTestConfig = null;

			if (errorCode == TestConfigErrorCode.NoError)
			{
				// The clone takes the new thresholds but restores settings that belong to the
				// measure itself from the old configuration.
				newTestConfig = (OltsTestConfiguration)newConfig.Clone();
				newTestConfig.ActiveCertification = oldConfig.ActiveCertification;
				newTestConfig.ReferenceMethod = oldConfig.ReferenceMethod;
				newTestConfig.DuplexBidirOn = oldConfig.DuplexBidirOn;
				newTestConfig.LinkOrlOn = oldConfig.LinkOrlOn;
				// None or Unspecified in the incoming configuration means the measure's existing
				// fiber types are kept.
				if (newTestConfig.FiberTypes == FiberTypes.None || newTestConfig.FiberTypes == FiberTypes.Unspecified)
				{
					newTestConfig.FiberTypes = oldConfig.FiberTypes;
				}

				newTestConfig.RenewKey();

				// Drops selected standards that do not apply to the fiber types and wavelengths
				// used. The result still succeeds, but its code changes to NoErrorStandardRemoved.
				if (newTestConfig.ApplyStandardThresholds && isOltsMeasurement)
				{
					var applicableStandardKeys = newTestConfig.GetApplicableStandardKeys(newTestConfig.FiberTypes, wavelengthsUsed);
					
					int i = 0;
					
					// The index advances only when a key is kept, because RemoveAt shifts later
					// keys down. With keys [A, B, C] and B not applicable, B is removed at index 1
					// and C, now at index 1, is checked next.
					while (i < newTestConfig.StandardKeys.Count)
					{
						if (!applicableStandardKeys.Contains(newTestConfig.StandardKeys[i]))
						{
							newTestConfig.StandardKeys.RemoveAt(i);
							errorCode = TestConfigErrorCode.NoErrorStandardRemoved;
						}
						else
						{
							++i;
						}
					}
				}
			}

			return newTestConfig;
		}

		/// <summary>
		/// Unspecified when the measure is null, not OLTS, or has no reference.
		/// </summary>
		public static ReferenceMethod GetReferenceMethod(this Measure measure)
		{
			var result = ReferenceMethod.Unspecified;

			if (measure != null)
			{
				var olts = measure.GetFirstOltsMeasure();

				if (olts != null && olts.Reference != null)
				{
					result = olts.Reference.GetReferenceMethod();
				}
			}

			return result;
		}

		public static DateTime GetReferenceDateTime(this Measure measure)
		{
			// Fallback returned when no OLTS reference exists.
			var result = DateTime.MinValue.ToUniversalTime();

			if (measure != null)
			{
				var olts = measure.GetFirstOltsMeasure();

				if (olts != null && olts.Reference != null)
				{
					result = olts.Reference.DateTime;
				}
			}

			return result;
		}

		/// <summary>
		/// Any measure that is not a duplex yields SingleModeSimplex. A duplex is classed as
		/// multimode or single-mode by the first wavelength in Fiber1's WavelengthsUsed, which must
		/// therefore be non-empty.
		/// </summary>
		public static FasTestType GetFasTestType(this Measure measure)
		{
			bool duplex = false;
			
			var oltsMeasure = measure as OltsMeasurement;
			if (oltsMeasure == null)
			{
				var duplexMeasure = measure as OltsDuplexMeasurement;
				if (duplexMeasure != null)
				{
					oltsMeasure = duplexMeasure.Fiber1;
					duplex = true;
				}
			}

			FasTestType result = FasTestType.SingleModeSimplex;

			if (duplex)
			{
				Wavelength wl = new Wavelength(oltsMeasure.WavelengthsUsed[0]);

				result = wl.IsMultiMode() ? FasTestType.MultiModeDuplex : FasTestType.SingleModeDuplex;
			}

			return result;
		}

		/// <summary>
		/// Only the first wavelength of Fiber1 decides the result.
		/// </summary>
		public static bool IsMultiMode(this OltsDuplexMeasurement duplexMeasure)
		{
			return new Wavelength(duplexMeasure.Fiber1.WavelengthsUsed[0]).IsMultiMode();
		}

		/// <summary>
		/// OLTS measures convert their WavelengthsUsed. Manual measures collect wavelengths in
		/// order from ORL results or from the measure entries, keeping duplicates. Null and other
		/// types give an empty array. Null is returned only when an OLTS measure yields no source
		/// measure.
		/// </summary>
		public static Wavelength[] GetWavelengthsUsed(this Measure measure)
		{
			if (measure.IsFasTestMeasure())
			{
				var srcMeasure = measure.GetFirstOltsMeasure();
				if (srcMeasure != null)
				{
					return Wavelength.ConvertArray(srcMeasure.WavelengthsUsed, true);
				}
			}
			else
			{
				var wavelengths = new System.Collections.Generic.List<Wavelength>();
				var manualMeasurement = measure as ManualMeasurement;
				if (manualMeasurement != null)
				{
					var orlManual = manualMeasurement as OrlManualMeasurement;
					if (orlManual != null)
					{
						foreach (var result in orlManual.Results)
						{
							wavelengths.Add(result.Wavelength);
						}
					}
					else
					{
						foreach (var measureData in manualMeasurement.Measures)
						{
							wavelengths.Add(measureData.Wavelength);
						}
					}
				}

				return wavelengths.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Builds one node per committee, with a child for each standard that applies to the
		/// configuration's fiber types and wavelengths. Each child is marked selected when its key
		/// is in StandardKeys. Committees left with no applicable standards are dropped. Non-OLTS
		/// measures return an empty collection.
		/// </summary>
		public static NodeCollection BuildThresholdsTree(this Measure measure, bool addCustom, bool sort)
		{
			var result = new NodeCollection();

			var srcMeasure = measure.GetFirstOltsMeasure();
			if (srcMeasure != null)
			{
				var config = srcMeasure.TestConfiguration;
				var wavelengthsUsed = Wavelength.ConvertArray(srcMeasure.WavelengthsUsed, true);

				Node othersNode = null;

				foreach (var committee in StandardsRepository.Instance.Committees)
				{
					var node = new Node(null, committee.Name);

					foreach (var standard in committee.Standards)
					{
						if (standard.Values.IsAnyApplicable(config.FiberTypes, wavelengthsUsed, false))
						{
							var stdNode = new StandardNode(node, standard);
							stdNode.Selected = config.StandardKeys.Contains(standard.Key);
							node.ChildNodes.Add(stdNode);
						}
					}

					if (node.ChildNodes.Count > 0)
					{
						// Committees grouped under Resources.Others share one parent node, created
						// the first time it is needed and added to the root once.
						if (committee.GroupName == Resources.Others)
						{
							if (othersNode == null)
							{
								othersNode = new Node(null, committee.GroupName);
								result.Add(othersNode);
							}
							
							node.ParentNode = othersNode;
							othersNode.ChildNodes.Add(node);
						}
						else
						{
							result.Add(node);
						}

						if (sort)
						{
							node.ChildNodes.Sort();
						}
					}
				}

				// The root is sorted after the loop, so every committee node is already present
				// when the order is set.
				if (sort)
				{
					if (othersNode != null)
					{
						othersNode.ChildNodes.Sort();
					}

					result.Sort();
				}

				// The custom node is added after sorting, so it always stays last. Its selection
				// follows ApplyCustomThresholds.
				if (addCustom)
				{
					var node = new Node(null, Resources.Custom);
					result.Add(node);
					var stdNode = new ThresholdsNode(node, config.CustomThresholds);
					stdNode.Selected = config.ApplyCustomThresholds;
					node.ChildNodes.Add(stdNode);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an empty string when the measure is null, has no configuration, or yields no
		/// wavelength array.
		/// </summary>
		public static string GetTestConfigurationSummary(this Measure measure)
		{
			if (measure != null)
			{
				var testConfig = measure.GetTestConfiguration();

				if (testConfig != null)
				{
					var wavelengthsUsed = measure.GetWavelengthsUsed();
					if (wavelengthsUsed != null)
					{
						return testConfig.GetGlobalSummary(wavelengthsUsed, testConfig.ActiveCertification, measure.SupportsPon(), measure.SupportsOrl());
					}
				}
			}

			return String.Empty;
		}

		public static bool SupportsPon(this Measure measure)
		{
			// For now, this is true if it's OLTS, not if it's Manual
			return measure is OltsMeasurement;
		}

		public static bool SupportsOrl(this Measure measure)
		{
			// For now, this is true if it's OLTS or OrlManual, not if it's Manual
			return measure is OltsMeasurement || measure is OrlManualMeasurement;
		}
	}
}
