/*
 * Builds the two parts of an interface-connector interconnect setup. One part is a database object
 * wrapped with its attributes and a binary/text formatter pair. The other is a control object that
 * wraps an attributed database object together with the connector and interface factories and a
 * work context. The database object's ID comes from a prefix supplied by the caller, with only the
 * name changed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    [CoverageExclude]
    public class ConnectorInterfaceInterconnectFactory : 
        IConnectorInterfaceInterconnectFactory
    {
        #region Constants
        /// <summary>
        /// Appended to the prefix's object name: a prefix named Port1 yields
        /// Port1InterfaceConnectorCorrelator.
        /// </summary>
        private const string InterfaceConnectorCorrelatorID = "InterfaceConnectorCorrelator";
        #endregion Constants

        public IAttributedDbObject CreateAttributedDbTestFeatureSetup(Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID objectIDPrefix)
        {
            // Keeps the prefix's global and in-test contexts and changes only the object name.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID modifiedObjectID = new DatabaseTypes.DbObjectID(
                objectIDPrefix.GlobalContext, objectIDPrefix.InTestContext, objectIDPrefix.ObjectName + InterfaceConnectorCorrelatorID);
            var binaryFormatterFactory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory();
            var textFormatterFactory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveTextFormatterFactory();

            // Only the binary formatter receives the derived object ID; the text formatter is
            // built from its factory alone.
            var dbInterfaceBinaryFormatter = new DbConnectorInterfaceInterconnectBinaryFormatter(binaryFormatterFactory, modifiedObjectID);
            var dbInterfaceTextFormatter = new DbConnectorInterfaceInterconnectTextFormatter(textFormatterFactory);

           return new AttributedDbObject(new DbConnectorInterfaceInterconnect(), 
               new DbObjectAttributes(modifiedObjectID, new DbObjectFormatterPair(
               dbInterfaceBinaryFormatter, dbInterfaceTextFormatter)));                                                   
        }

        public CtrlConnectorInterfaceInterconnect CreateCtrlTestFeatureSetup(
            IConnectorFactory connectorFactory, IInterfaceFactory interfaceFactory, IAttributedDbObject attributedDbObject, IWorkContext workContext)
        {
            // The arguments are passed in a different order from this method's parameters, with
            // the database object first.
            return new CtrlConnectorInterfaceInterconnect(attributedDbObject, connectorFactory, interfaceFactory, workContext);
        }
    }
}
