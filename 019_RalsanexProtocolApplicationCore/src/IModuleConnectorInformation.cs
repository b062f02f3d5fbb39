/*
 * Read-only description of one module connector: its image, type, label and bounding rectangle.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System.Drawing;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IModuleConnectorInformation
    {
        Image ConnectorImage { get; }



        ConnectorType ConnectorType { get; }



        string ConnectorLabel { get; }



        Rectangle ConnectorBounds { get; }
    }
}
