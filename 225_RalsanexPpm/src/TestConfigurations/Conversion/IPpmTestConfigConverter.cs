/*
 * Converts test configuration data models into one byte array and parses such an array back into
 * models.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Ppm.TestConfigurations.Conversion
{
    public interface IPpmTestConfigConverter
    {
        Byte[] ConvertToByteArray(IEnumerable<PpmTestConfigDataModel> testConfigs);

        IEnumerable<PpmTestConfigDataModel> ConvertToPpmTestConfigs(Byte[] byteArray);
    }
}
