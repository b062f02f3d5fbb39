/*
 * Checks a test configuration and gathers every problem found as a typed exception. Layer
 * compatibility depends on the detector each layer's wavelengths map to, or on an EPON standard
 * pairing. Two layers clash when they resolve to the same defined detector.
 */
using System;
using Ralsanex.Ppm.Data;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Ppm.Common;

namespace Ralsanex.Ppm.Standards
{
	public class TestConfigValidator
	{
		/// <summary>
		/// Returns true only when no problem was found; aggregateException is always set and is
		/// empty on success. A null or layerless config stops there, so the layer checks are
		/// skipped.
		/// </summary>
		public static bool Validate(TestConfig testConfig, out AggregateException aggregateException)
		{
			var exceptions = new List<Exception>();

			if (testConfig == null)
			{
				exceptions.Add(new NullTestConfigException());
			}
			else if (!IsComplete(testConfig))
			{
				exceptions.Add(new IncompleteTestConfigException());
			}
			else
			{
				foreach (var layer in testConfig.Layers)
				{
					if (!IsComplete(layer, testConfig))
					{
						exceptions.Add(new IncompleteLayerException(layer));
					}
				}

				// Starting y at x + 1 checks each unordered pair once and never pairs a layer with
				// itself; three layers give (0,1), (0,2), (1,2).
				for (int x = 0; x < testConfig.Layers.Count; x++)
				{
					for (int y = x + 1; y < testConfig.Layers.Count; y++)
					{
						var firstLayer = testConfig.Layers[x];
						var secondLayer = testConfig.Layers[y];
						if (!AreCompatible(firstLayer, secondLayer))
						{
							exceptions.Add(new IncompatibleLayersException(firstLayer, secondLayer));
						}
					}
				}
			}

			aggregateException = new AggregateException(exceptions);
			return !exceptions.Any();
		}

		private static bool IsComplete(TestConfig testConfig)
		{
			return testConfig.Layers != null && testConfig.Layers.Count > 0;
		}

		/// <summary>
		/// A layer counts as complete when at least one of its three threshold sets is present.
		/// </summary>
		private static bool IsComplete(Layer layer, TestConfig testConfig)
		{
			return (layer.DownstreamPowerThresholds != null
				|| layer.DownstreamLossThresholds != null
				|| layer.UpstreamPowerThresholds != null);
		}

		internal static bool AreCompatible(Layer x, Layer y)
		{
			// && binds tighter than ||, so an EPON pairing is enough, and otherwise both
			// directions must be compatible.
			return AreEponCompatible(x, y)
				|| AreDownstreamCompatible(x, y) && AreUpstreamCompatible(x, y);
		}

		private static bool AreEponCompatible(Layer x, Layer y)
		{
			// Ieee8023ah pairs with Pon or Epon in either order; two Epon layers do not match
			// here.
			return (x.Standard == LayerStandard.Ieee8023ah && (y.Standard == LayerStandard.Pon || y.Standard == LayerStandard.Epon))
				|| ((x.Standard == LayerStandard.Pon || x.Standard == LayerStandard.Epon) && y.Standard == LayerStandard.Ieee8023ah);
		}

		private static bool AreDownstreamCompatible(Layer x, Layer y)
		{
			// Two layers at 1490 both give FourteenNinety and clash, 1490 with 1550 is fine, and a
			// layer without downstream thresholds is Undefined and never clashes.
			return GetDownstreamDetector(x) == DownstreamDetector.Undefined
				|| GetDownstreamDetector(y) == DownstreamDetector.Undefined
				|| GetDownstreamDetector(x) != GetDownstreamDetector(y);
		}

		private static bool AreUpstreamCompatible(Layer x, Layer y)
		{
			return GetUpstreamDetector(x) == UpstreamDetector.Undefined
				|| GetUpstreamDetector(y) == UpstreamDetector.Undefined
				|| GetUpstreamDetector(x) != GetUpstreamDetector(y);
		}

		private static DownstreamDetector GetDownstreamDetector(Layer layer)
		{
			// The power thresholds' wavelength wins over the loss thresholds'; with neither set, 0
			// maps to Undefined.
			return GetDownstreamDetector(layer.DownstreamPowerThresholds?.Wavelength ?? layer.DownstreamLossThresholds?.Wavelength ?? 0);
		}

		private static DownstreamDetector GetDownstreamDetector(int downstreamWavelength)
		{
			switch (downstreamWavelength)
			{
				case 1490:
					return DownstreamDetector.FourteenNinety;
				case 1550:
					return DownstreamDetector.FifteenFifty;
				default:
					// Every value above 1577 shares one detector, so 1600 and 1625 clash; 1577
					// itself or 1500 is Undefined.
					return downstreamWavelength > 1577 ? DownstreamDetector.OverFifteenSeventySeven : DownstreamDetector.Undefined;
			}
		}
		private static UpstreamDetector GetUpstreamDetector(Layer layer)
		{
			return GetUpstreamDetector(layer.UpstreamPowerThresholds?.Wavelength ?? 0);
		}

		private static UpstreamDetector GetUpstreamDetector(int upstreamWavelength)
		{
			switch (upstreamWavelength)
			{
				case 1310:
					return UpstreamDetector.ThirteenTen;
				default:
					// Any positive value other than 1310 shares NotThirteenTen, so 1270 and 1290
					// clash; 0 or below is Undefined.
					return upstreamWavelength > 0 ? UpstreamDetector.NotThirteenTen : UpstreamDetector.Undefined;
			}
		}
	}

	/// <summary>
	/// Base type for the validation errors; its constructors are internal, so only this assembly
	/// creates them.
	/// </summary>
	public class TestConfigValidationException : Exception
	{
		internal TestConfigValidationException() : base() { }
		internal TestConfigValidationException(string message) : base(message) { }
		internal TestConfigValidationException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class NullTestConfigException : TestConfigValidationException
	{
		internal NullTestConfigException() : base($"The test configuration is null.") { }
	}

	public class IncompleteTestConfigException : TestConfigValidationException
	{
		internal IncompleteTestConfigException() : base($"The test configuration is missing properties.") { }
	}

	public class IncompleteLayerException : TestConfigValidationException
	{
		internal IncompleteLayerException(Layer layer) : base($"The {layer.Standard.GetDescription()} layer is missing properties.") { }
	}

	public class IncompatibleLayersException : TestConfigValidationException
	{
		internal IncompatibleLayersException(Layer x, Layer y) : base($"The {x.Standard.GetDescription()} layer is incompatible with the {y.Standard.GetDescription()} layer.") { }
	}

	/// <summary>
	/// Undefined never causes a clash; each other value clashes only with itself.
	/// </summary>
	internal enum DownstreamDetector
	{
		[Common.DescriptionAttribute("Undefined")]
		Undefined,
		[Common.DescriptionAttribute("1490")]
		FourteenNinety,
		[Common.DescriptionAttribute("1550")]
		FifteenFifty,
		[Common.DescriptionAttribute("Over1577")]
		OverFifteenSeventySeven,
	}

	internal enum UpstreamDetector
	{
		[Common.DescriptionAttribute("Undefined")]
		Undefined,
		[Common.DescriptionAttribute("1310")]
		ThirteenTen,
		[Common.DescriptionAttribute("Not1310")]
		NotThirteenTen
	}
}
