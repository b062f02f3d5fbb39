/*
 * Extends the shared test configuration with change notification, an order, an upstream status, a
 * location and a read-only sequence of layers, and can build a PpmTestConfigDataModel from itself.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Measurements;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ralsanex.Ppm.TestConfigurations
{
    public interface IPpmTestConfig : ITestConfig, INotifyPropertyChanged
    {
        int Order { get; set; }

        UpstreamStatus UpstreamStatus { get; set; }

        Location Location { get; set; }

        IEnumerable<LayerConfig> Layers { get; }

        PpmTestConfigDataModel CreateDataModel();
    }
}
