/*
 * Loads the standard layer configurations once, from an embedded JWS resource decoded by
 * LayerConfigConverter, into a static collection, and serves results from it. Callers get every
 * entry, or only the entries compatible with one or two given layers, and each result passes
 * through Copy rather than returning the cached instance.
 */
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Validation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Ralsanex.Ppm.TestConfigurations.Creation
{
    public static class LayerConfigGenerator
    {
        private static readonly Collection<LayerConfigDataModel> LayerConfigs;

        /// <summary>
        /// Load failures are rethrown here, so the type fails to initialise and the original cause
        /// is kept as the inner exception.
        /// </summary>
        static LayerConfigGenerator()
        {
            try
            {
                LayerConfigs = GetLayerConfigsFromResources(); 
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static Collection<LayerConfigDataModel> GetLayerConfigsFromResources()
        {
            // GetManifestResourceStream returns null when the name is not embedded, so CopyTo then
            // throws; a failure here leaves the type unusable for the rest of the process, because
            // a static constructor runs only once.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Ppm.Resources.StandardLayerConfigs.jws"))
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);

                var converter = new LayerConfigConverter();

                var layerConfigs = new Collection<LayerConfigDataModel>();
                foreach (var thresp in converter.ConvertToLayerConfigs(memoryStream.ToArray()))
                {
                    layerConfigs.Add(thresp);
                }

                return layerConfigs;
            }
        }

        public static IEnumerable<LayerConfigDataModel> GetAll()
        {
            // Deferred, so each enumeration of the result calls Copy afresh on every cached entry.
            return LayerConfigs.Select(x => x.Copy());
        }

        public static IEnumerable<LayerConfigDataModel> GetCompatibleWith(LayerConfigDataModel firstLayerConfig)
        {
            return LayerConfigs
                .Where(x => x.AreCompatible(firstLayerConfig))
                .Select(x => x.Copy());
        }

        public static IEnumerable<LayerConfigDataModel> GetCompatibleWith(LayerConfigDataModel firstLayerConfig, LayerConfigDataModel secondLayerConfig)
        {
            // Both filters must pass, so the result is the set of entries compatible with each
            // argument; AreCompatible is called on the cached entry with the argument.
            return LayerConfigs
                .Where(x => x.AreCompatible(firstLayerConfig))
                .Where(x => x.AreCompatible(secondLayerConfig))
                .Select(x => x.Copy());
        }
    }
}
