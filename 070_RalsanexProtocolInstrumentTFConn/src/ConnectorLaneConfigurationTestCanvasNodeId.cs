/*
 * Wraps a ConnectorLaneConfiguration value as a test canvas node id, so lane configurations can be
 * linked on a canvas; two ids are equal only when both are this type and hold equal values.
 */
using System.Text;

using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class ConnectorLaneConfigurationTestCanvasNodeId : TestCanvasNodeId
    {
        public ConnectorLaneConfiguration Type { get; private set; }

        public ConnectorLaneConfigurationTestCanvasNodeId(ConnectorLaneConfiguration connectorLaneConfig)
        {
            this.Type = connectorLaneConfig;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            return ((other is ConnectorLaneConfigurationTestCanvasNodeId) &&
                (Type.Equals((other as ConnectorLaneConfigurationTestCanvasNodeId).Type)));    
        }
        
        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // PadRight adds spaces up to ten characters and leaves longer names whole, so columns
            // line up for short names.
            outputStringBuilder.Append(Type.ToString().PadRight(10));
        }       
    }
}
