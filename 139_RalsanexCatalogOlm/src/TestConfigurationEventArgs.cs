using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using System;

namespace Ralsanex.Catalog.Olm
{
  public class TestConfigurationEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the TestConfigurationEventArgs class.
    /// </summary>
    public TestConfigurationEventArgs(OlmTestConfiguration config, bool currentMeasure)
    {
      Configuration = config;
      CurrentMeasure = currentMeasure;
    }

    /// <summary>
    /// Gets a value indicating whether this instance is a current measure.
    /// </summary>
    public bool CurrentMeasure { get; private set; }

    /// <summary>
    /// Gets the configuration.
    /// </summary>
    public OlmTestConfiguration Configuration { get; private set; }
  }
}
