/*
 * Keeps a static store of standard layer configurations, read once from an embedded JWS resource
 * through LayerConfigConverter when LayerStorage is first used. Each query returns copies made by
 * the Copy extensions, so callers can edit the results without changing the stored layers. The
 * compatibility queries filter the store with TestConfigValidator.AreCompatible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ralsanex.Ppm.Data;
using System.IO;
using System.Collections.ObjectModel;
using System;
using System.Diagnostics;

namespace Ralsanex.Ppm.Standards
{
	public static class LayerConfigExtensions
	{
		public static Layer Copy(this Layer source)
		{
			var clonedLayer = new Layer();
			source.CopyTo(clonedLayer);
			return clonedLayer;
		}

		public static void CopyTo(this Layer source, Layer target)
		{
			target.Standard = source.Standard;
			target.FullName = source.FullName;
			target.Class = source.Class;
			target.BitRates = source.BitRates;
			target.Particularities = source.Particularities;
			target.Location = source.Location;
			// The null-conditional copy keeps a missing threshold null and gives the target its
			// own Thresholds instance; the other members above are assigned as they are.
			target.DownstreamPowerThresholds = source.DownstreamPowerThresholds?.Copy();
			target.UpstreamPowerThresholds = source.UpstreamPowerThresholds?.Copy();
			target.DownstreamLossThresholds = source.DownstreamLossThresholds?.Copy();
		}

		public static Thresholds Copy(this Thresholds source)
		{
			var clonedThresholds = new Thresholds();
			source.CopyTo(clonedThresholds);
			return clonedThresholds;
		}

		public static void CopyTo(this Thresholds source, Thresholds target)
		{
			target.Wavelength = source.Wavelength;
			target.Minimum = source.Minimum;
			target.Maximum = source.Maximum;
		}
	}

	public static class LayerStorage
	{
		/// <summary>
		/// Filled once by the static constructor and never handed out directly, since every public
		/// query returns copies.
		/// </summary>
		private static readonly Collection<Layer> LayerConfigs;

		/// <summary>
		/// If loading throws, the error goes to debug output and is rethrown, so the type fails to
		/// initialize with the original cause.
		/// </summary>
		static LayerStorage()
		{
			try
			{
				LayerConfigs = GetLayerConfigsFromResources();
			}
			catch (Exception exception)
			{
				Debug.Write(exception.StackTrace);
				throw;
			}
		}

		private static Collection<Layer> GetLayerConfigsFromResources()
		{
			var assembly = Assembly.GetExecutingAssembly();
			// If the name matches no embedded resource, the stream is null and the CopyTo below
			// throws, which lands in the static constructor's catch.
			using (Stream assemblyStream = assembly.GetManifestResourceStream("Ralsanex.Ppm.Standards.Resources.StandardLayerConfigs.jws"))
			{
				using (var memoryStream = new MemoryStream())
				{
					// The resource is buffered in memory because the converter takes a whole byte
					// array.
					assemblyStream.CopyTo(memoryStream);
					var layerConfigs = new Collection<Layer>();
					foreach (var layerConfig in LayerConfigConverter.ConvertToLayerConfigs(memoryStream.ToArray()))
					{
						layerConfigs.Add(layerConfig);
					}
					return layerConfigs;
				}
			}
		}

		public static IEnumerable<Layer> GetAll()
		{
			// Select is lazy, so copies are made on each enumeration: enumerating the result twice
			// yields two different sets of instances.
			return LayerConfigs.Select(x => x.Copy());
		}

		public static IEnumerable<Layer> GetCompatibleWith(Layer firstLayer)
		{
			return LayerConfigs
				.Where(x => TestConfigValidator.AreCompatible(x, firstLayer))
				.Select(x => x.Copy());
		}

		/// <summary>
		/// A stored layer is returned only when it passes both filters, that is, it is compatible
		/// with each of the two given layers.
		/// </summary>
		public static IEnumerable<Layer> GetCompatibleWith(Layer firstLayer, Layer secondLayer)
		{
			return LayerConfigs
				.Where(x => TestConfigValidator.AreCompatible(x, firstLayer))
				.Where(x => TestConfigValidator.AreCompatible(x, secondLayer))
				.Select(x => x.Copy());
		}
	}
}
