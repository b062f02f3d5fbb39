/*
 * Packs a set of MPC test configuration data models into one byte array, and reads such an array
 * back into models.
 */
using System.Collections.Generic;

namespace Ralsanex.Mpc.TestConfigurations.Conversion
{
    public interface IMpcTestConfigConverter
    {
        byte[] ConvertToByteArray(IEnumerable<MpcTestConfigDataModel> testConfigs);
        IEnumerable<MpcTestConfigDataModel> ConvertToMpcTestConfigs(byte[] byteArray);
    }
}
