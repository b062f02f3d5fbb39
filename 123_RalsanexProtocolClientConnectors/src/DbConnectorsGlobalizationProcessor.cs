/*
 * Supplies localized text for connector alarm keys and connector positions to the application's
 * globalization operation. On connect it stores the provider and picks European or standard
 * interface-type captions from a capability flag. It then registers itself once for seven alarm
 * keys and once as a position translator, and disconnecting removes both registrations. Translate
 * maps each registered key to one of three resource strings, while TryTranslate turns a connector
 * position into a port number string only for dual-receive setups. Later calls read the stored
 * provider, so disconnecting or translating before connecting finds it null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseInstrument;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex_Protocol_Instrument_FrameworkTypes_BaseApplication = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Connectors
{
    internal sealed class DbConnectorsGlobalizationProcessor : DbModelObjectProcessor<IDbConnectorsGlobalizationDependenciesModelProvider>, IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor
    {
        /// <summary>
        /// Each key constant must appear both in RegisterAsTranslator and in a Translate case; a
        /// registered key without a case reaches the throw.
        /// </summary>
        private const string ElectricalFrequency = "ElectricalAlarmTypeRx.Frequency";
        private const string ElectricalLos = "ElectricalAlarmTypeRx.Los";
        private const string ElectricalLoc = "ElectricalAlarmTypeTx.Loc";
        private const string OpticalFrequency = "OpticalAlarmTypeRx.Frequency";
        private const string OpticalLos = "OpticalAlarmTypeRx.Los";
        private const string OpticalLoc = "OpticalAlarmTypeTx.Loc";
        private const string GlobalAlarmTypeLoc = "GlobalAlarmType.Loc";

        private IDbConnectorsGlobalizationDependenciesModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Converts a connector's PortNumber into the string that TryTranslate returns.
        /// </summary>
        private readonly ValueTranslatorPortNumber m_portNumberTranslator = new ValueTranslatorPortNumber();

        public DbConnectorsGlobalizationProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager) { }


        protected override void OnApplicationDisconnectModels()
        {
            // Undoes both registrations made in OnApplicationConnectModels, one call for each
            // interface the processor was added as.
            ModelProvider.DbApplicationGlobalizationOperation.RemoveAll(this);
            ModelProvider.DbApplicationGlobalizationOperation.Remove(this as IDbPositionGlobalizationProcessor);
        }

        protected override void OnApplicationConnectModels(IDbConnectorsGlobalizationDependenciesModelProvider modelProvider)
        {
            ModelProvider = modelProvider;

            // The flag is read only at connect time, and the chosen captions stay until models are
            // connected again.
            if (ModelProvider.InterfaceCapabilities.IsEuropeanStandardEnabled)
            {
                E4Caption = Properties.LanguageResources.InterfaceTypeEuropean_E4;
                E3Caption = Properties.LanguageResources.InterfaceTypeEuropean_E3;
                E2Caption = Properties.LanguageResources.InterfaceTypeEuropean_E2;
                E1Caption = Properties.LanguageResources.InterfaceTypeEuropean_E1;
                Ds3Caption = Properties.LanguageResources.InterfaceTypeEuropean_Ds3;
                Ds1Caption = Properties.LanguageResources.InterfaceTypeEuropean_Ds1;
            }
            else
            {
                E4Caption = Properties.LanguageResources.InterfaceType_E4;
                E3Caption = Properties.LanguageResources.InterfaceType_E3;
                E2Caption = Properties.LanguageResources.InterfaceType_E2;
                E1Caption = Properties.LanguageResources.InterfaceType_E1;
                Ds3Caption = Properties.LanguageResources.InterfaceType_Ds3;
                Ds1Caption = Properties.LanguageResources.InterfaceType_Ds1;
            }

            RegisterAsTranslator();
            RegisterAsPositionTranslator();
        }

        private void RegisterAsPositionTranslator()
        {
            ModelProvider.DbApplicationGlobalizationOperation.Add(this as IDbPositionGlobalizationProcessor, 1);
        }

        private void RegisterAsTranslator()
        {
            ModelProvider.DbApplicationGlobalizationOperation.Add(this, ElectricalFrequency, OpticalFrequency, ElectricalLos, OpticalLos, ElectricalLoc, OpticalLoc, GlobalAlarmTypeLoc);
        }

        /// <summary>
        /// Electrical and optical keys share one text; ElectricalLoc, OpticalLoc and
        /// GlobalAlarmType.Loc map to the transmit LOC text.
        /// </summary>
        public string Translate(TranslationInformation translationInformation)
        {
            // For example, the key "OpticalAlarmTypeRx.Los" matches the OpticalLos case and
            // returns the same receive LOS text as ElectricalLos.
            switch (translationInformation.Key)
            {
                case ElectricalFrequency:
                case OpticalFrequency:
                    return Properties.LanguageResources.ConnectorRxAlarmFrequency;
                case ElectricalLos:
                case OpticalLos:
                    return Properties.LanguageResources.ConnectorRxAlarrmLos;
                case ElectricalLoc:
                case OpticalLoc:
                    return Properties.LanguageResources.ConnectorTxAlarmLoc;
                case GlobalAlarmTypeLoc:
                    return Properties.LanguageResources.ConnectorTxAlarmLoc;
                default:
                    // Only keys outside the seven registered ones land here. The return null is
                    // reached only if Guard.Throw returns without throwing.
                    Guard.Throw(new ApplicationException("Unknown Connectors globalization key: " + translationInformation.Key));
                    return null;
            }
        }

        public bool TryTranslate(Ralsanex_Protocol_Instrument_FrameworkTypes_BaseApplication.IPositionContainer positionInformations, out string translation)
        {
            // Without dual receive, no position is translated, and the method falls through to
            // return false.
            if(ModelProvider.IsDualRx)
                foreach (var internalPosition in positionInformations.PositionElements.OfType<ITFConnectorPositionContainer>())
                {
                    // Returns on the first element that is an ITFConnectorPositionContainer. Later
                    // elements are ignored, and if there is no such element the method returns
                    // false.
                    translation = m_portNumberTranslator.ValueToString(internalPosition.PortNumber);
                    return true;
                }

            translation = null;
            return false;
        }

        /// <summary>
        /// Set together with the other five captions in OnApplicationConnectModels; all six are
        /// null before the first connect.
        /// </summary>
        public string E4Caption { get; private set; }

        public string E3Caption { get; private set; }

        public string E2Caption { get; private set; }

        public string E1Caption { get; private set; }

        public string Ds3Caption { get; private set; }

        public string Ds1Caption { get; private set; }
    }
}
