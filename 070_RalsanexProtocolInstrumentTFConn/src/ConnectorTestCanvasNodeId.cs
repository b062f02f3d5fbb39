/*
 * Wraps a ConnectorType value as a test canvas node id; equality needs the same subclass and an
 * equal Type, and dumping writes the name padded to ten characters.
 */
using System;
using System.Text;

using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;


namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class ConnectorTestCanvasNodeId : TestCanvasNodeId
    {
        public ConnectorType Type { get; private set; }
          
        public ConnectorTestCanvasNodeId(ConnectorType connectorType)
        {
            this.Type = connectorType;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // The is test is false for null, so a null other yields false.
            return ((other is ConnectorTestCanvasNodeId) && (Type.Equals((other as ConnectorTestCanvasNodeId).Type)));
        }

        public override void  DumpToString(StringBuilder outputStringBuilder)
        {
 	        outputStringBuilder.Append(Type.ToString().PadRight(10));
        }

    }
}
