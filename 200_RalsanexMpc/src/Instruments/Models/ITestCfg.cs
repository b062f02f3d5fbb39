/*
 * A named test configuration with a measure mode and rows of limits per wavelength, and a factory
 * for default or named instances.
 */
using System.Collections.Generic;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Models
{
    public interface ITestCfg
    {
        int ID { get; }
        string Name { get; set; }
        KernosPMMeasureMode MeasureMode { get; set; }
        /// <summary>
        /// Wavelengths has no setter, but the List it returns can itself be changed, so rows are
        /// added or removed in place.
        /// </summary>
        List<ITestCfgWvl> Wavelengths { get; }
    }
    public interface ITestCfgFactory
    {
        ITestCfg CreateDefaultTestCfg();
        ITestCfg CreateTestCfg(string name, KernosPMMeasureMode mode);
    }
}
