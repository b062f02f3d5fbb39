using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Captions for the DS1 bit-oriented message codewords (FDL priority and command/response).
    /// </summary>
    internal class ValidListReferenceDs1Bom : Application.ModelServices.ValidListReference<Ds1Bom>
    {
        public ValidListReferenceDs1Bom()
            :
            base()
        {
            Add(Ds1Bom.Rai, Properties.LanguageResources.Ds1BomRai);
            Add(Ds1Bom.ReservedForCustomer000001, Properties.LanguageResources.Ds1BomReservedForCostumer000001);
            Add(Ds1Bom.StratumTraceable, Properties.LanguageResources.Ds1BomStratum1Traceable);
            Add(Ds1Bom.ReservedForCustomer000011, Properties.LanguageResources.Ds1BomReservedForCustomer000011);
            Add(Ds1Bom.SynchronizationTraceabilityUnknown, Properties.LanguageResources.Ds1BomSynchronizationTraceabilityUnknown);
            Add(Ds1Bom.ReservedForCustomer000101, Properties.LanguageResources.Ds1BomReservedForCustomer000101);
            Add(Ds1Bom.Stratum2Traceable, Properties.LanguageResources.Ds1BomStratum2Traceable);
            Add(Ds1Bom.LineLoopbackActivate, Properties.LanguageResources.Ds1BomLineLoopbackActivate);
            Add(Ds1Bom.Stratum3Traceable, Properties.LanguageResources.Ds1BomStratum3Traceable);
            Add(Ds1Bom.NetworkLoobackActivate, Properties.LanguageResources.Ds1BomNetworkLoopbackActivate);
            Add(Ds1Bom.PayloadLoobackActivate, Properties.LanguageResources.Ds1BomPayloadLoopbackActivate);
            Add(Ds1Bom.ReservedForNetworkUse001011, Properties.LanguageResources.Ds1BomReservedForNetworkUse001011);
            Add(Ds1Bom.ProtectionSwitchAcknowledge, Properties.LanguageResources.Ds1BomProtectionSwitchAcknowledge);
            Add(Ds1Bom.ReservedForNetworkUse001101, Properties.LanguageResources.Ds1BomReservedForNetworkUse001101);
            Add(Ds1Bom.Nt1PowerOff, Properties.LanguageResources.Ds1BomNt1PowerOff);
            Add(Ds1Bom.ReservedForNetworkUse001111, Properties.LanguageResources.Ds1BomReservedForNetworkUse001111);
            Add(Ds1Bom.CiCsuLineLoopback, Properties.LanguageResources.Ds1BomCiCsuLineLoopback);
            Add(Ds1Bom.SonetMinimumClockTraceable, Properties.LanguageResources.Ds1BomSonetMinimumClockTraceable);
            Add(Ds1Bom.UniversalLoopbackDeactivate, Properties.LanguageResources.Ds1BomUniversalLoopbackDeactivate);
            Add(Ds1Bom.ProtectionSwitchRelease, Properties.LanguageResources.Ds1BomProtectionSwitchRelease);
            Add(Ds1Bom.Stratum4Traceable, Properties.LanguageResources.Ds1BomStratum4Traceable);
            Add(Ds1Bom.LoopbackRetentionAndAcknowledge, Properties.LanguageResources.Ds1BomLoopbackRetentionAndAcknowledge);
            Add(Ds1Bom.UnderStudyForMaintenance010110, Properties.LanguageResources.Ds1BomUnderStudyForMaintenance010110);
            Add(Ds1Bom.IsdnLineLoopback, Properties.LanguageResources.Ds1BomIsdnLineLoopback);
            Add(Ds1Bom.DoNotUseForSynchronization, Properties.LanguageResources.Ds1BomDoNotForSynchronization);
            Add(Ds1Bom.PayloadLoopbackDeactivate, Properties.LanguageResources.Ds1BomPayloadLoopbackDeactivate);
            Add(Ds1Bom.UnderStudyForMaintenance011010, Properties.LanguageResources.Ds1BomUnderStudyForMaintenance011010);
            Add(Ds1Bom.ReservedForCustomer011011, Properties.LanguageResources.Ds1BomReservedForCustomer011011);
            Add(Ds1Bom.LineLoopbackDeactivate, Properties.LanguageResources.Ds1BomLineLoopbackDeactivate);
            Add(Ds1Bom.ReservedForNetworkUse011101, Properties.LanguageResources.Ds1BomReservedForNetworkUse011101);
            Add(Ds1Bom.UnassignMessage011110, Properties.LanguageResources.Ds1BomUnassignMessage011110);
            Add(Ds1Bom.RaiCi, Properties.LanguageResources.Ds1BomRaiCi);
            Add(Ds1Bom.ReservedForNetworkSynchronization, Properties.LanguageResources.Ds1BomReserveForNetworkSynchronization);
        }
    }
}
