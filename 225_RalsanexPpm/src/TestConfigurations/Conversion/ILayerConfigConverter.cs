/*
 * Converts a sequence of layer configuration data models to a byte array, and a byte array back
 * into such models.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Ppm.TestConfigurations.Conversion
{
    public interface ILayerConfigConverter
    {
        Byte[] ConvertToByteArray(IEnumerable<LayerConfigDataModel> layerConfigs);

        IEnumerable<LayerConfigDataModel> ConvertToLayerConfigs(Byte[] byteArray);
    }
}
